// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour (coroutines, Invoke) and script attributes.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }

		public Transform transform { get { return go.transform; } }

		public override string name
		{
			get { return go.name; }
			set { go.name = value; }
		}

		public string tag
		{
			get { return go.tag; }
			set { go.tag = value; }
		}

		// Deep-copies what a plain field copy cannot (engine components with inner state).
		internal virtual void CloneFrom(Component source)
		{
		}

		public Component GetComponent(Type type) { return go.GetComponent(type); }

		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }

		public T[] GetComponents<T>() where T : Component { return go.GetComponents<T>(); }

		public T GetComponentInChildren<T>() where T : Component { return go.GetComponentInChildren<T>(); }

		public T[] GetComponentsInChildren<T>() where T : Component { return go.GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			return go.GetComponentsInChildren<T>(includeInactive);
		}

		public Renderer renderer { get { return go.GetComponent<Renderer>(); } }

		public Animation animation { get { return go.GetComponent<Animation>(); } }

		public Camera camera { get { return go.GetComponent<Camera>(); } }

		public Collider collider { get { return go.GetComponent<Collider>(); } }

		public void SendMessage(string methodName) { go.SendMessage(methodName); }

		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		[SerializeField]
		private bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled) return;
				isEnabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.awoken && go.live && go.activeInHierarchy) Engine.SetRunning(mb, value);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool running;
		internal bool started;

		/// <summary>
		/// Runs the first step at once whatever the object's state, whereas Unity refuses to start
		/// a coroutine on an inactive object.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine();
			co.owner = this;
			co.routine = routine;
			Engine.coroutines.Add(co);
			Engine.StepCoroutine(co);
			return co;
		}

		public void StopAllCoroutines() { foreach (Coroutine co in Engine.coroutines) { if (co.owner == (object)this) co.done = true; } }

		public void Invoke(string methodName, float time)
		{
			Engine.Invocation inv = new Engine.Invocation();
			inv.owner = this;
			inv.method = methodName;
			inv.due = Time.time + time;
			Engine.invokes.Add(inv);
		}

		public void CancelInvoke()
		{
			Engine.invokes.RemoveAll(delegate(Engine.Invocation i) { return i.owner == (object)this; });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(delegate(Engine.Invocation i) { return i.owner == (object)this && i.method == methodName; });
		}

		public bool IsInvoking()
		{
			return Engine.invokes.Exists(delegate(Engine.Invocation i) { return i.owner == (object)this; });
		}

		public bool IsInvoking(string methodName)
		{
			return Engine.invokes.Exists(delegate(Engine.Invocation i) { return i.owner == (object)this && i.method == methodName; });
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal object waitFor;
		internal int frame;
		internal float due;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is dropped, so AddComponent here never adds the required component, as Unity
		/// does.
		/// </summary>
		public RequireComponent(Type type)
		{
		}
	}
}
