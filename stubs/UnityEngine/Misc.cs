// Stand-in for the Unity engine: Debug, renderers and materials, particles, audio, TextAsset and PlayerPrefs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }

		public static void LogWarning(object message) { Log("Warning: " + message); }

		public static void LogError(object message) { Log("Error: " + message); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;

		public Material material
		{
			get { return sharedMaterial; }
			set { sharedMaterial = value; }
		}

	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class Material : Object
	{
		private Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		private Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material(string name) { this.name = name; }

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }

		public Vector2 GetTextureOffset(string propertyName) { return offsets.ContainsKey(propertyName) ? offsets[propertyName] : Vector2.zero; }

	}

	public class ParticleSystem : Component
	{
		private bool playing;

		public bool isPlaying { get { return playing; } }

		public void Play() { playing = true; }

		public void Stop() { playing = false; }
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	// Remembers what is playing; nothing is heard.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;
		public float time;
		public string lastOneShot;
		public int oneShotCount;
		private bool playing;

		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			playing = clip != null;
			time = 0f;
		}

		public void Stop()
		{
			playing = false;
			time = 0f;
		}

		public void PlayOneShot(AudioClip shot) { PlayOneShot(shot, 1f); }

		public void PlayOneShot(AudioClip shot, float volumeScale)
		{
			if (shot != null)
			{
				lastOneShot = shot.name;
				oneShotCount++;
			}
		}
	}

	public class TextAsset : Object
	{
		internal string content = "";

		public string text { get { return content; } }
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values = new Dictionary<string, object>();

		private static T Get<T>(string key, T defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key) { return Get<int>(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get<int>(key, defaultValue); }
		public static float GetFloat(string key) { return Get<float>(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get<float>(key, defaultValue); }
		public static string GetString(string key) { return Get<string>(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get<string>(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}
}
