// Stand-in for the Unity engine: the camera, data-only components and assets, attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (Camera c in FindObjectsOfType<Camera>())
				{
					if (c.tag == "MainCamera")
					{
						return c;
					}
				}
				return null;
			}
		}

		float halfWidth
		{
			get { return orthographicSize * Screen.width / Screen.height; }
		}

		/// <summary>
		/// This stub always projects orthographically from orthographicSize and the screen size.
		/// Unity's camera does this only when it is set to orthographic; otherwise it projects in
		/// perspective.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((v.x / halfWidth + 1) * Screen.width / 2, (v.y / orthographicSize + 1) * Screen.height / 2, v.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 v = new Vector3((p.x * 2 / Screen.width - 1) * halfWidth, (p.y * 2 / Screen.height - 1) * orthographicSize, 0);
			return new Ray(transform.position + transform.rotation * v, transform.rotation * Vector3.forward);
		}
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public int sortingOrder;
	}

	public class Animator : Behaviour
	{
		internal Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		AudioClip played;
		float startTime;

		public void Play()
		{
			played = clip;
			startTime = Time.time;
		}

		public bool isPlaying
		{
			get { return clip != null && played == clip && (loop || Time.time - startTime < clip.length); }
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 center;
		public Vector2 size = new Vector2(1, 1);
	}

	public class BoxCollider : Behaviour
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class Texture2D : Object
	{
		public Texture2D(string name)
		{
			this.name = name;
		}
	}

	public class Font : Object
	{
		public Font(string name)
		{
			this.name = name;
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public enum TextAnchor
	{
		MiddleLeft,
		MiddleCenter,
		MiddleRight
	}
}
