// Stand-in for the Unity engine: Animation clips as names with a length (no poses), AnimationCurve.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public class AnimationState
	{
		public string name;
		public float length;
		public float time;
		public float speed = 1f;
		public WrapMode wrapMode;
		public int layer;
		public bool enabled;
		public float weight;

		public float normalizedTime
		{
			get { return length > 0f ? time / length : 0f; }
			set { time = value * length; }
		}
	}

	public class Animation : Behaviour
	{
		internal List<AnimationState> states = new List<AnimationState>();

		internal override void CloneFrom(Component source)
		{
			states = new List<AnimationState>();
			foreach (AnimationState s in ((Animation)source).states) AddClip(s.name, s.length).wrapMode = s.wrapMode;
		}

		public AnimationState AddClip(string clipName, float length)
		{
			AnimationState s = new AnimationState();
			s.name = clipName;
			s.length = length;
			states.Add(s);
			return s;
		}

		public AnimationState this[string clipName]
		{
			get
			{
				foreach (AnimationState s in states) { if (s.name == clipName) return s; }
				return null;
			}
		}

		/// <summary>
		/// Plays the first clip added, while Unity's Play() plays the default clip.
		/// </summary>
		public bool Play() { return states.Count > 0 && Play(states[0].name); }

		public bool Play(string clipName)
		{
			AnimationState state = this[clipName];
			if (state == null) return false;
			foreach (AnimationState s in states) { if (s.layer == state.layer) s.enabled = false; }
			state.enabled = true;
			state.time = 0f;
			state.weight = 1f;
			return true;
		}

		/// <summary>
		/// Switches at once and ignores fadeLength, where Unity blends the weights over the fade.
		/// </summary>
		public void CrossFade(string clipName, float fadeLength) { Play(clipName); }

		public void CrossFade(string clipName) { Play(clipName); }

		public void Stop()
		{
			foreach (AnimationState s in states)
			{
				s.enabled = false;
				s.time = 0f;
			}
		}

		public bool isPlaying
		{
			get { return states.Exists(delegate(AnimationState s) { return s.enabled; }); }
		}

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states)
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				// Only Loop wraps and only Once stops; PingPong does not bounce here, unlike
				// Unity.
				if (s.wrapMode == WrapMode.Loop && s.length > 0f) s.time = Mathf.Repeat(s.time, s.length);
				else if (s.wrapMode == WrapMode.Once && s.time >= s.length)
				{
					s.enabled = false;
					s.time = 0f;
				}
			}
		}
	}

	public struct Keyframe
	{
		public float time;
		public float value;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}

	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		/// <summary>
		/// Interpolates linearly between keys, where Unity's curves use Hermite tangents.
		/// </summary>
		public float Evaluate(float time)
		{
			if (keys == null || keys.Length == 0) return 0f;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				if (time <= keys[i].time)
				{
					Keyframe a = keys[i - 1];
					Keyframe b = keys[i];
					return Mathf.Lerp(a.value, b.value, (time - a.time) / (b.time - a.time));
				}
			}
			return keys[keys.Length - 1].value;
		}
	}
}
