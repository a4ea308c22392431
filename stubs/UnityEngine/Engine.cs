// Stand-in for the Unity engine: the player loop (Frames), Time, Application and the script lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// The stand-in's only host hook: the host (example, tests) advances the game with it.
	public static class Frames
	{
		public const float FrameTime = 1f / 30f;

		public static void Step(float seconds)
		{
			int count = Math.Max(1, (int)Math.Round(seconds * 30f));
			for (int i = 0; i < count; i++) Engine.Frame(FrameTime);
		}

		public static void Reset()
		{
			Engine.inFrame = false;
			Application.pendingLevel = null;
			foreach (GameObject go in Engine.objects.ToArray()) { if (go.transform.parent == null) Engine.DestroyNow(go); }
			Engine.objects.Clear();
			Engine.scripts.Clear();
			Engine.coroutines.Clear();
			Engine.invokes.Clear();
			Engine.destroys.Clear();
			Engine.touching.Clear();
			Time.Reset();
			PlayerPrefs.DeleteAll();
			Random.seed = 0;
			Application.loadedLevelName = "";
		}
	}

	public static class Time
	{
		internal static float now;
		internal static float delta;
		internal static float real;
		internal static int frames;
		private static float scale = 1f;

		public static float time { get { return now; } }

		public static float deltaTime { get { return delta; } }

		/// <summary>
		/// Grows by the fixed frame span each frame, not by wall-clock time as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return real; } }

		public static int frameCount { get { return frames; } }

		public static float timeScale
		{
			get { return scale; }
			set { scale = value; }
		}

		internal static void Reset()
		{
			now = 0f;
			delta = 0f;
			real = 0f;
			frames = 0;
			scale = 1f;
		}
	}

	public static class Application
	{
		// Registered by the host: builds the named scene's objects (Unity reads the scene from the build).
		public static Action<string> SceneLoader;
		public static string loadedLevelName = "";
		public static int loadedLevel;
		public static bool isPlaying = true;
		internal static string pendingLevel;
		private static List<string> levels = new List<string>();

		public static void LoadLevel(string name) { pendingLevel = name; }

		internal static void DoLoad()
		{
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (!go.destroyed && go.transform.parent == null && !go.keep) Engine.DestroyNow(go);
			}
			List<MonoBehaviour> survivors = Engine.LiveScripts();
			if (!levels.Contains(name)) levels.Add(name);
			// Here the index counts names in the order they were first loaded, not the scene's
			// build index as in Unity.
			loadedLevel = levels.IndexOf(name);
			loadedLevelName = name;
			if (SceneLoader != null) SceneLoader(name);
			foreach (MonoBehaviour mb in survivors)
			{
				if (!mb.destroyed && mb.gameObject.activeInHierarchy)
				{
					Engine.CallByName(mb, "OnLevelWasLoaded", new object[] { loadedLevel });
				}
			}
		}
	}

	internal static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
		}

		internal class PendingDestroy
		{
			public Object target;
			public float due;
		}

		internal static bool inFrame;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<PendingDestroy> destroys = new List<PendingDestroy>();
		internal static HashSet<long> touching = new HashSet<long>();
		private static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static void Frame(float span)
		{
			inFrame = true;
			Time.frames++;
			Time.delta = span * Time.timeScale;
			Time.now += Time.delta;
			Time.real += span;
			if (Application.pendingLevel != null) Application.DoLoad();
			Triggers();
			foreach (MonoBehaviour mb in LiveScripts())
			{
				if (!mb.started && mb.running)
				{
					mb.started = true;
					object r = CallByName(mb, "Start", null);
					if (r is IEnumerator) mb.StartCoroutine((IEnumerator)r);
				}
			}
			RunAll("Update");
			foreach (Coroutine co in coroutines.ToArray()) { if (!co.done && IsDue(co)) StepCoroutine(co); }
			coroutines.RemoveAll(delegate(Coroutine c) { return c.done; });
			foreach (Invocation inv in invokes.ToArray())
			{
				if (inv.due <= Time.time + 1e-4f && invokes.Remove(inv) && !inv.owner.destroyed) CallByName(inv.owner, inv.method, null);
			}
			foreach (GameObject go in objects.ToArray())
			{
				Animation anim = go.GetComponent<Animation>();
				if (anim != null && anim.enabled && go.activeInHierarchy) anim.Advance(Time.deltaTime);
			}
			RunAll("LateUpdate");
			foreach (PendingDestroy pd in destroys.ToArray())
			{
				if (pd.due <= Time.time + 1e-4f)
				{
					destroys.Remove(pd);
					DestroyNow(pd.target);
				}
			}
			inFrame = false;
		}

		private static void RunAll(string method)
		{
			foreach (MonoBehaviour mb in LiveScripts()) { if (mb.started && mb.running && !mb.destroyed) CallByName(mb, method, null); }
		}

		internal static List<MonoBehaviour> LiveScripts()
		{
			scripts.RemoveAll(delegate(MonoBehaviour m) { return m.destroyed; });
			return new List<MonoBehaviour>(scripts);
		}

		private static bool IsDue(Coroutine co)
		{
			if (co.owner.destroyed)
			{
				co.done = true;
				return false;
			}
			Coroutine inner = co.waitFor as Coroutine;
			if (inner != null) return inner.done;
			if (co.waitFor is WaitForSeconds) return Time.time + 1e-4f >= co.due;
			// WaitForEndOfFrame, null and any other yielded value resume on the next frame here,
			// while Unity resumes WaitForEndOfFrame at the end of the same frame.
			return Time.frameCount > co.frame;
		}

		internal static void StepCoroutine(Coroutine co)
		{
			bool more = false;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Report(e); }
			if (!more)
			{
				co.done = true;
				return;
			}
			co.waitFor = co.routine.Current;
			co.frame = Time.frameCount;
			WaitForSeconds wait = co.waitFor as WaitForSeconds;
			if (wait != null) co.due = Time.time + wait.seconds;
		}

		internal static void Report(Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Debug.LogError(e.GetType().Name + ": " + e.Message);
		}

		internal static MethodInfo Find(Type type, string name, Type[] args)
		{
			string key = type.FullName + "." + name + "/" + args.Length;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
			{
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
			}
			methods[key] = m;
			return m;
		}

		internal static object CallByName(MonoBehaviour mb, string name, object[] args)
		{
			Type[] types = Type.EmptyTypes;
			if (args != null)
			{
				types = new Type[args.Length];
				for (int i = 0; i < args.Length; i++) types[i] = args[i].GetType();
			}
			MethodInfo m = Find(mb.GetType(), name, types);
			return m == null ? null : Call(mb, m, args);
		}

		internal static object Call(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try { return m.Invoke(mb, args); }
			catch (Exception e)
			{
				Report(e);
				return null;
			}
		}

		internal static void Collect(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform child in go.transform) Collect(child.gameObject, into);
		}

		internal static bool[] States(List<GameObject> tree)
		{
			bool[] states = new bool[tree.Count];
			for (int i = 0; i < tree.Count; i++) states[i] = tree[i].live && tree[i].activeInHierarchy;
			return states;
		}

		// Fires Awake/OnEnable or OnDisable on the objects whose active-in-hierarchy state changed.
		internal static void ApplyStates(List<GameObject> tree, bool[] before)
		{
			for (int i = 0; i < tree.Count; i++)
			{
				bool now = tree[i].live && tree[i].activeInHierarchy;
				if (now == before[i] || tree[i].destroyed) continue;
				foreach (Component c in tree[i].components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed) continue;
					if (now) Wake(mb);
					else
					{
						SetRunning(mb, false);
						mb.StopAllCoroutines();
					}
				}
			}
		}

		private static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				CallByName(mb, "Awake", null);
			}
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) SetRunning(mb, true);
		}

		internal static void SetRunning(MonoBehaviour mb, bool run)
		{
			if (mb.running == run) return;
			mb.running = run;
			CallByName(mb, run ? "OnEnable" : "OnDisable", null);
		}

		internal static void MakeLive(GameObject root)
		{
			List<GameObject> tree = new List<GameObject>();
			Collect(root, tree);
			bool[] before = States(tree);
			foreach (GameObject go in tree)
			{
				go.live = true;
				objects.Add(go);
				foreach (Component c in go.components) { if (c is MonoBehaviour) scripts.Add((MonoBehaviour)c); }
			}
			ApplyStates(tree, before);
		}

		internal static void AddedComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				scripts.Add(mb);
				if (c.gameObject.activeInHierarchy) Wake(mb);
			}
		}

		internal static void DestroyLater(Object target, float due)
		{
			PendingDestroy pd = new PendingDestroy();
			pd.target = target;
			pd.due = due;
			destroys.Add(pd);
		}

		internal static void DestroyNow(Object target)
		{
			if (target == null) return;
			GameObject go = target as GameObject;
			if (go == null)
			{
				Component c = (Component)target;
				if (!(c is Transform))
				{
					Unload(c);
					c.gameObject.components.Remove(c);
				}
				return;
			}
			List<GameObject> tree = new List<GameObject>();
			Collect(go, tree);
			foreach (GameObject g in tree)
			{
				foreach (Component c in g.components.ToArray()) Unload(c);
				g.destroyed = true;
				objects.Remove(g);
			}
			go.transform.SetParentRaw(null);
		}

		private static void Unload(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !mb.destroyed)
			{
				SetRunning(mb, false);
				mb.StopAllCoroutines();
				if (mb.awoken) CallByName(mb, "OnDestroy", null);
				invokes.RemoveAll(delegate(Invocation i) { return i.owner == (object)mb; });
			}
			c.destroyed = true;
		}

		/// <summary>
		/// Only OnTriggerEnter is sent, once per new overlap, while Unity also sends OnTriggerStay,
		/// OnTriggerExit and collision messages for solid colliders.
		/// </summary>
		private static void Triggers()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in objects)
			{
				if (go.activeInHierarchy) { foreach (Collider c in go.GetComponents<Collider>()) { if (c.enabled) all.Add(c); } }
			}
			HashSet<long> now = new HashSet<long>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i];
					Collider b = all[j];
					if ((!a.isTrigger && !b.isTrigger) || a.gameObject == b.gameObject || !Collider.Overlap(a, b)) continue;
					if (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) continue;
					long key = ((long)a.id << 32) | (uint)b.id;
					now.Add(key);
					if (!touching.Contains(key))
					{
						SendTrigger(a, b);
						SendTrigger(b, a);
					}
				}
			}
			touching = now;
		}

		private static void SendTrigger(Collider self, Collider other)
		{
			foreach (Component c in self.gameObject.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed && mb.awoken)
				{
					MethodInfo m = Find(mb.GetType(), "OnTriggerEnter", new Type[] { typeof(Collider) });
					if (m != null) Call(mb, m, new object[] { other });
				}
			}
		}
	}
}
