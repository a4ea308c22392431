// Stand-in for the Unity engine: Transform (hierarchy and TRS: world = parent world * local).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space
	{
		World,
		Self
	}

	public class Transform : Component, IEnumerable
	{
		private Transform parentTransform;
		private List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return this.parentTransform; }
			set
			{
				Vector3 pos = this.position;
				Quaternion rot = this.rotation;
				Vector3 scale = this.lossyScale;
				List<GameObject> tree = new List<GameObject>();
				Engine.Collect(this.gameObject, tree);
				bool[] before = Engine.States(tree);
				this.SetParentRaw(value);
				this.position = pos;
				this.rotation = rot;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				this.localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
				Engine.ApplyStates(tree, before);
			}
		}

		internal void SetParentRaw(Transform value)
		{
			if (this.parentTransform != null) this.parentTransform.children.Remove(this);
			this.parentTransform = value;
			if (value != null) value.children.Add(this);
		}

		public int childCount { get { return this.children.Count; } }

		public Transform GetChild(int index) { return this.children[index]; }

		public IEnumerator GetEnumerator() { return new List<Transform>(this.children).GetEnumerator(); }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in t.children)
				{
					if (child.name == part)
					{
						next = child;
						break;
					}
				}
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string path) { return this.Find(path); }

		public Transform root { get { return this.parentTransform == null ? this : this.parentTransform.root; } }

		public Vector3 position
		{
			get { return this.parentTransform == null ? this.localPosition : this.parentTransform.TransformPoint(this.localPosition); }
			set { this.localPosition = this.parentTransform == null ? value : this.parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return this.parentTransform == null ? this.localRotation : this.parentTransform.rotation * this.localRotation; }
			set { this.localRotation = this.parentTransform == null ? value : Quaternion.Inverse(this.parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return this.rotation.eulerAngles; }
			set { this.rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return this.localRotation.eulerAngles; }
			set { this.localRotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get { return this.parentTransform == null ? this.localScale : Vector3.Scale(this.parentTransform.lossyScale, this.localScale); }
		}

		public Vector3 forward
		{
			get { return this.rotation * Vector3.forward; }
			set { this.rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 right { get { return this.rotation * Vector3.right; } }

		public Vector3 up { get { return this.rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = this.localPosition + this.localRotation * Vector3.Scale(this.localScale, point);
			return this.parentTransform == null ? p : this.parentTransform.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = this.parentTransform == null ? point : this.parentTransform.InverseTransformPoint(point);
			p = Quaternion.Inverse(this.localRotation) * (p - this.localPosition);
			return new Vector3(p.x / this.localScale.x, p.y / this.localScale.y, p.z / this.localScale.z);
		}

		public Vector3 TransformDirection(Vector3 direction) { return this.rotation * direction; }

		public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(this.rotation) * direction; }

		// As in Unity, Translate(v) moves along the object's own axes; Space.World moves along the world's.
		public void Translate(Vector3 translation) { this.Translate(translation, Space.Self); }

		public void Translate(Vector3 translation, Space relativeTo)
		{
			this.position = this.position + (relativeTo == Space.World ? translation : this.TransformDirection(translation));
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 dir = worldPosition - this.position;
			if (dir.sqrMagnitude > 1e-10f) this.rotation = Quaternion.LookRotation(dir);
		}

		public void LookAt(Transform target) { this.LookAt(target.position); }

		public void Rotate(Vector3 eulerAngles) { this.localRotation = this.localRotation * Quaternion.Euler(eulerAngles); }
	}
}
