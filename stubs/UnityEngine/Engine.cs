// Stand-in for the Unity engine: the frame loop, time, screen, input and the host's handle on them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct GUIRecord
	{
		public string kind;
		public Rect rect;
		public string text;
	}

	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour target;
			public MethodInfo method;
			public float time, rate;
		}

		internal static List<Component> components = new List<Component>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Object> doomed = new List<Object>();
		static List<MonoBehaviour> pendingAwake;
		static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		internal static List<GUIRecord> drawing = new List<GUIRecord>();
		public static List<GUIRecord> Drawn = new List<GUIRecord>();
		public static bool QuitRequested;

		public static void Reset()
		{
			components.Clear();
			invokes.Clear();
			doomed.Clear();
			Drawn = new List<GUIRecord>();
			QuitRequested = false;
			Time.time = 0;
			Input.Clear();
			GUI.skin = new GUISkin();
		}

		public static void Load(Action build)
		{
			pendingAwake = new List<MonoBehaviour>();
			build();
			List<MonoBehaviour> awake = pendingAwake;
			pendingAwake = null;
			foreach (MonoBehaviour b in awake)
			{
				Awaken(b);
			}
		}

		public static GameObject Prefab(string name, Transform parent = null)
		{
			GameObject prefab = new GameObject(name, false);
			prefab.asset = true;
			prefab.transform.SetParent(parent);
			return prefab;
		}

		internal static void Register(GameObject o)
		{
			int first = components.Count;
			Add(o);
			foreach (Component c in components.GetRange(first, components.Count - first))
			{
				Awaken(c as MonoBehaviour);
			}
		}

		static void Add(GameObject o)
		{
			o.registered = true;
			components.AddRange(o.components);
			foreach (Transform child in o.transform.children)
			{
				Add(child.gameObject);
			}
		}

		internal static void Awaken(MonoBehaviour b)
		{
			if (b == null || b.awoken || !b.gameObject.activeInHierarchy)
			{
				return;
			}
			if (pendingAwake != null)
			{
				pendingAwake.Add(b);
				return;
			}
			b.awoken = true;
			Send(b, "Awake");
		}

		internal static MethodInfo Message(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (!messages.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				messages[key] = m;
			}
			return m;
		}

		static void Send(MonoBehaviour b, string name)
		{
			Call(b, Message(b.GetType(), name));
		}

		static void Call(MonoBehaviour b, MethodInfo m)
		{
			try
			{
				if (m != null)
				{
					m.Invoke(b, null);
				}
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		static bool Live(MonoBehaviour b)
		{
			return !b.doomed && !b.gameObject.doomed && b.enabled && b.gameObject.activeInHierarchy;
		}

		public static void Step()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (Component c in components)
			{
				if (c is MonoBehaviour)
				{
					behaviours.Add((MonoBehaviour)c);
				}
			}
			foreach (MonoBehaviour b in behaviours)
			{
				if (!b.started && Live(b))
				{
					Awaken(b);
					b.started = true;
					Send(b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.started && Live(b))
				{
					Send(b, "Update");
				}
			}
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.target.destroyed)
				{
					invokes.Remove(i);
				}
				else if (i.time <= Time.time + 1e-4f)
				{
					if (i.rate < 0)
					{
						invokes.Remove(i);
					}
					i.time += i.rate;
					Call(i.target, i.method);
				}
			}
			drawing = new List<GUIRecord>();
			GUI.used = false;
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.started && Live(b))
				{
					Send(b, "OnGUI");
				}
			}
			Drawn = drawing;
			while (doomed.Count > 0)
			{
				Object o = doomed[0];
				doomed.RemoveAt(0);
				if (o is GameObject)
				{
					Remove((GameObject)o);
				}
				else if (!o.destroyed && !(o is Transform))
				{
					Component c = (Component)o;
					c.destroyed = true;
					c.gameObject.components.Remove(c);
					components.Remove(c);
				}
			}
			Input.Clear();
			Time.time += Time.deltaTime;
		}

		static void Remove(GameObject o)
		{
			if (o.destroyed)
			{
				return;
			}
			o.transform.SetParent(null);
			o.destroyed = true;
			foreach (Component c in o.components)
			{
				c.destroyed = true;
				components.Remove(c);
			}
			foreach (Transform child in o.transform.children.ToArray())
			{
				Remove(child.gameObject);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime
		{
			// Fixed at 1/60 s in this stub, whereas Unity's deltaTime is the measured length of
			// the last frame.
			get { return 1 / 60f; }
		}

		public static float time { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 here, whereas Unity reports the real window size.
		/// </summary>
		public static int width
		{
			get { return 1280; }
		}

		public static int height
		{
			get { return 720; }
		}
	}

	public static class Application
	{
		public static void Quit()
		{
			Engine.QuitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		static List<string> buttons = new List<string>();
		static List<KeyCode> down = new List<KeyCode>(), up = new List<KeyCode>();

		public static Vector3 mousePosition { get; set; }

		/// <summary>
		/// Any button name is accepted here, whereas Unity throws for a name that is not set up in
		/// its input settings.
		/// </summary>
		public static bool GetButtonDown(string button)
		{
			return buttons.Contains(button);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return up.Contains(key);
		}

		public static void PressButton(string button)
		{
			buttons.Add(button);
		}

		public static void PressKey(KeyCode key)
		{
			down.Add(key);
		}

		public static void ReleaseKey(KeyCode key)
		{
			up.Add(key);
		}

		internal static void Clear()
		{
			buttons.Clear();
			down.Clear();
			up.Clear();
		}
	}
}
