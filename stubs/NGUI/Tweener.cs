// Stand-in for NGUI: UITweener (a timed play that calls onFinished) and EventDelegate.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	public Callback callback;

	public EventDelegate(Callback callback) { this.callback = callback; }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		foreach (EventDelegate d in list) { if (d.callback == callback) return d; }
		EventDelegate added = new EventDelegate(callback);
		list.Add(added);
		return added;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) { if (d.callback != null) d.callback(); }
	}
}

public class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1f;
	public bool ignoreTimeScale = true;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	public float tweenFactor;
	private bool playing;
	private bool forward = true;
	private float startTime;
	private float startFactor;

	private float Now() { return this.ignoreTimeScale ? Time.realtimeSinceStartup : Time.time; }

	public void ResetToBeginning()
	{
		this.tweenFactor = this.forward ? 0f : 1f;
		this.startTime = this.Now();
		this.startFactor = this.tweenFactor;
	}

	public void PlayForward() { this.Play(true); }

	public void PlayReverse() { this.Play(false); }

	public void Play(bool playForward)
	{
		this.forward = playForward;
		this.startTime = this.Now();
		this.startFactor = this.tweenFactor;
		this.playing = true;
		this.enabled = true;
	}

	protected virtual void Update()
	{
		if (!this.playing) return;
		float elapsed = this.Now() - this.startTime - this.delay;
		if (elapsed < 0f) return;
		float step = this.duration > 0f ? elapsed / this.duration : 1f;
		this.tweenFactor = Mathf.Clamp01(this.forward ? this.startFactor + step : this.startFactor - step);
		if ((this.forward && this.tweenFactor >= 1f) || (!this.forward && this.tweenFactor <= 0f))
		{
			this.playing = false;
			this.enabled = false;
			EventDelegate.Execute(this.onFinished);
		}
	}
}
