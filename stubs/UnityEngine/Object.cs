// Stand-in for the Unity engine: objects, game objects and components, Instantiate, Destroy and Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed, doomed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		// Takes effect at the end of the frame; until then the object gets no more messages.
		public static void Destroy(Object o)
		{
			if (o)
			{
				o.doomed = true;
				Engine.doomed.Add(o);
			}
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] found = FindObjectsOfType<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			// Only components are searched, so asking this stub for GameObject finds nothing,
			// unlike Unity, which returns the active game objects.
			foreach (Component c in Engine.components)
			{
				if (c is T && !c.destroyed && c.gameObject.activeInHierarchy)
				{
					found.Add((T)(Object)c);
				}
			}
			return found.ToArray();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, map);
				}
			}
			clone.name = source.name + "(Clone)";
			clone.transform.localPosition = position;
			clone.transform.localRotation = rotation;
			Engine.Register(clone);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(source.name, false);
			clone.tag = source.tag;
			clone.layer = source.layer;
			clone.active = source.active;
			Transform t = clone.transform;
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			t.SetParent(parent);
			map[source] = clone;
			map[source.transform] = t;
			foreach (Component c in source.components)
			{
				if (!(c is Transform))
				{
					map[c] = clone.Attach((Component)Activator.CreateInstance(c.GetType()));
				}
			}
			foreach (Transform child in source.transform.children)
			{
				CloneTree(child.gameObject, t, map);
			}
			return clone;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Only public fields and the enabled flag are copied here, so private fields
					// marked for serialization come out at their defaults, unlike Unity's
					// Instantiate, which copies them.
					if ((f.IsPublic || f.Name == "isEnabled") && !f.IsInitOnly)
					{
						f.SetValue(to, Remap(f.GetValue(from), map));
					}
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null))
			{
				return map.ContainsKey(o) ? map[o] : o;
			}
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
				{
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				}
				return copy;
			}
			IList list = value as IList;
			if (list != null)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
				{
					copy.Add(Remap(item, map));
				}
				return copy;
			}
			return value;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool asset;
		internal bool registered;
		internal bool active = true;
		public int layer;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool register)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			if (register)
			{
				Engine.Register(this);
			}
		}

		internal Component Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = (T)Attach(new T());
			if (registered)
			{
				Engine.components.Add(c);
				Engine.Awaken(c as MonoBehaviour);
			}
			return c;
		}

		// As in Unity, a destroyed object can't be asked for its components.
		public T GetComponent<T>() where T : Component
		{
			if (destroyed)
			{
				throw new InvalidOperationException("The object " + name + " has been destroyed but you are still trying to access it.");
			}
			foreach (Component c in components)
			{
				if (c is T)
				{
					return (T)c;
				}
			}
			return null;
		}

		public Component GetComponent(string type)
		{
			// Unlike the generic overload and Unity, which throws when a destroyed object is asked
			// for a component, this lookup still answers after destruction.
			foreach (Component c in components)
			{
				if (c.GetType().Name == type)
				{
					return c;
				}
			}
			return null;
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Only the flag changes in this stub; Unity also sends OnEnable or OnDisable to the
			// object's enabled behaviours.
			active = value;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public string tag
		{
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public Collider2D collider2D
		{
			get { return owner.GetComponent<Collider2D>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		public Component GetComponent(string type)
		{
			return owner.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			// Setting this only flips the flag here; Unity also calls OnEnable or OnDisable on the
			// behaviour.
			set { isEnabled = value; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void Invoke(string method, float delay)
		{
			InvokeRepeating(method, delay, -1);
		}

		public void InvokeRepeating(string method, float delay, float rate)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = Engine.Message(GetType(), method), time = Time.time + delay, rate = rate });
		}
	}
}
