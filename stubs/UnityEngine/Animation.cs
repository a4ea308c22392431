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
			get { return this.length > 0f ? this.time / this.length : 0f; }
			set { this.time = value * this.length; }
		}
	}

	public class Animation : Behaviour
	{
		internal List<AnimationState> states = new List<AnimationState>();

		internal override void CloneFrom(Component source)
		{
			this.states = new List<AnimationState>();
			foreach (AnimationState s in ((Animation)source).states) this.AddClip(s.name, s.length).wrapMode = s.wrapMode;
		}

		public AnimationState AddClip(string clipName, float length)
		{
			AnimationState s = new AnimationState();
			s.name = clipName;
			s.length = length;
			this.states.Add(s);
			return s;
		}

		public AnimationState this[string clipName]
		{
			get
			{
				foreach (AnimationState s in this.states) { if (s.name == clipName) return s; }
				return null;
			}
		}

		public int GetClipCount() { return this.states.Count; }

		public bool Play() { return this.states.Count > 0 && this.Play(this.states[0].name); }

		public bool Play(string clipName)
		{
			AnimationState state = this[clipName];
			if (state == null) return false;
			foreach (AnimationState s in this.states) { if (s.layer == state.layer) s.enabled = false; }
			state.enabled = true;
			state.time = 0f;
			state.weight = 1f;
			return true;
		}

		public void CrossFade(string clipName, float fadeLength) { this.Play(clipName); }

		public void CrossFade(string clipName) { this.Play(clipName); }

		public void Stop()
		{
			foreach (AnimationState s in this.states)
			{
				s.enabled = false;
				s.time = 0f;
			}
		}

		public bool IsPlaying(string clipName)
		{
			AnimationState s = this[clipName];
			return s != null && s.enabled;
		}

		public bool isPlaying
		{
			get { return this.states.Exists(delegate(AnimationState s) { return s.enabled; }); }
		}

		internal void Advance(float dt)
		{
			foreach (AnimationState s in this.states)
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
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

		public float Evaluate(float time)
		{
			if (this.keys == null || this.keys.Length == 0) return 0f;
			if (time <= this.keys[0].time) return this.keys[0].value;
			for (int i = 1; i < this.keys.Length; i++)
			{
				if (time <= this.keys[i].time)
				{
					Keyframe a = this.keys[i - 1];
					Keyframe b = this.keys[i];
					return Mathf.Lerp(a.value, b.value, (time - a.time) / (b.time - a.time));
				}
			}
			return this.keys[this.keys.Length - 1].value;
		}
	}
}
