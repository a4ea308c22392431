// Stand-in for the Unity engine: Camera (projection math only, nothing is drawn) and Screen.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public int pixelWidth = 960;
		public int pixelHeight = 640;
		public bool orthographic;
		public float orthographicSize = 1f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public float depth;

		public float aspect { get { return (float)this.pixelWidth / this.pixelHeight; } }

		public static Camera main
		{
			get
			{
				foreach (Camera c in Object.FindObjectsOfType<Camera>()) { if (c.enabled && c.gameObject.tag == "MainCamera") return c; }
				return null;
			}
		}

		private float HalfHeight(float depthAlongForward)
		{
			return this.orthographic ? this.orthographicSize : (float)Math.Tan(this.fieldOfView * 0.5f * Mathf.Deg2Rad) * depthAlongForward;
		}

		// x, y in pixels from the bottom-left corner; z is the depth along the camera's forward.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(this.transform.rotation) * (position - this.transform.position);
			float h = this.HalfHeight(local.z);
			float x = (local.x / (h * this.aspect) * 0.5f + 0.5f) * this.pixelWidth;
			float y = (local.y / h * 0.5f + 0.5f) * this.pixelHeight;
			return new Vector3(x, y, local.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float h = this.HalfHeight(1f);
			float nx = (position.x / this.pixelWidth * 2f - 1f) * h * this.aspect;
			float ny = (position.y / this.pixelHeight * 2f - 1f) * h;
			Quaternion rot = this.transform.rotation;
			if (this.orthographic)
			{
				return new Ray(this.transform.position + rot * new Vector3(nx, ny, this.nearClipPlane), rot * Vector3.forward);
			}
			Vector3 dir = rot * new Vector3(nx, ny, 1f);
			return new Ray(this.transform.position + dir * this.nearClipPlane, dir);
		}
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}
}
