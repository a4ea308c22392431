// Stand-in for the Unity engine: GameObject (components, Unity 4 activation, SendMessage, Find).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool live;
		internal bool keep;
		private Transform trans;
		/// <summary>
		/// Any string may be set here, while Unity throws when the tag is not defined.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		private bool selfActive = true;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool makeLive)
		{
			this.name = name;
			trans = (Transform)Attach(typeof(Transform));
			if (makeLive) Engine.MakeLive(this);
		}

		public Transform transform { get { return trans; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf
		{
			get { return selfActive; }
			internal set { selfActive = value; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform p = trans.parent;
				return selfActive && (p == null || p.gameObject.activeInHierarchy);
			}
		}

		public bool active
		{
			get { return selfActive; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (value == selfActive) return;
			List<GameObject> tree = new List<GameObject>();
			Engine.Collect(this, tree);
			bool[] before = Engine.States(tree);
			selfActive = value;
			Engine.ApplyStates(tree, before);
		}

		public void SetActiveRecursively(bool value)
		{
			List<GameObject> tree = new List<GameObject>();
			Engine.Collect(this, tree);
			bool[] before = Engine.States(tree);
			foreach (GameObject go in tree) go.selfActive = value;
			Engine.ApplyStates(tree, before);
		}

		internal Component Attach(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent(Type type)
		{
			Component c = Attach(type);
			if (live) Engine.AddedComponent(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) { if (type.IsInstanceOfType(c)) return c; }
			return null;
		}

		public T GetComponent<T>() where T : Component { return GetComponent(typeof(T)) as T; }

		public T[] GetComponents<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (Component c in components) { if (c is T) list.Add((T)c); }
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<GameObject> tree = new List<GameObject>();
			Engine.Collect(this, tree);
			List<T> list = new List<T>();
			foreach (GameObject go in tree) { if (includeInactive || go.activeInHierarchy) list.AddRange(go.GetComponents<T>()); }
			return list.ToArray();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public Animation animation { get { return GetComponent<Animation>(); } }

		public Camera camera { get { return GetComponent<Camera>(); } }

		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SendMessage(string methodName) { Send(methodName, null, false); }

		public void SendMessage(string methodName, object value) { Send(methodName, value, true); }

		/// <summary>
		/// No receiver passes silently here, where Unity's default logs an error, and a string is
		/// converted for an int, float or bool parameter, which Unity does not do.
		/// </summary>
		private void Send(string methodName, object value, bool hasArg)
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) continue;
				for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				{
					MethodInfo m = FindMessage(t, methodName, hasArg);
					if (m == null) continue;
					object[] args = null;
					if (hasArg)
					{
						Type pt = m.GetParameters()[0].ParameterType;
						object arg = value;
						if (value is string && pt != typeof(string) && (pt == typeof(int) || pt == typeof(float) || pt == typeof(bool)))
						{
							arg = Convert.ChangeType(value, pt, System.Globalization.CultureInfo.InvariantCulture);
						}
						args = new object[] { arg };
					}
					Engine.Call(mb, m, args);
					break;
				}
			}
		}

		private static MethodInfo FindMessage(Type t, string methodName, bool hasArg)
		{
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				// With a value, only one-parameter methods are found here, while Unity also calls
				// a method of that name that takes no parameters.
				if (m.Name == methodName && m.GetParameters().Length == (hasArg ? 1 : 0)) return m;
			}
			return null;
		}

		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy || go.name != parts[0]) continue;
				if (parts.Length == 1) return go;
				if (go.transform.parent == null)
				{
					Transform t = go.transform.Find(name.Trim('/').Substring(parts[0].Length + 1));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
			}
			return null;
		}

	}
}
