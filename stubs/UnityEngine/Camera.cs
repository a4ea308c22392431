// Stand-in for the Unity engine: Camera (projection math only, nothing is drawn) and Screen.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		/// <summary>
		/// Fixed and writable here and not tied to Screen or the viewport, while Unity's camera
		/// pixel size is read-only.
		/// </summary>
		public int pixelWidth = 960;
		public int pixelHeight = 640;
		public bool orthographic;
		public float orthographicSize = 1f;
		public float nearClipPlane = 0.3f;
		public float depth;

		public float aspect { get { return (float)pixelWidth / pixelHeight; } }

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
			return orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * depthAlongForward;
		}

		// x, y in pixels from the bottom-left corner; z is the depth along the camera's forward.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight(local.z);
			float x = (local.x / (h * aspect) * 0.5f + 0.5f) * pixelWidth;
			float y = (local.y / h * 0.5f + 0.5f) * pixelHeight;
			return new Vector3(x, y, local.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float h = HalfHeight(1f);
			float nx = (position.x / pixelWidth * 2f - 1f) * h * aspect;
			float ny = (position.y / pixelHeight * 2f - 1f) * h;
			Quaternion rot = transform.rotation;
			if (orthographic)
			{
				return new Ray(transform.position + rot * new Vector3(nx, ny, nearClipPlane), rot * Vector3.forward);
			}
			Vector3 dir = rot * new Vector3(nx, ny, 1f);
			return new Ray(transform.position + dir * nearClipPlane, dir);
		}
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}
}
