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

	private float Now() { return ignoreTimeScale ? Time.realtimeSinceStartup : Time.time; }

	public void ResetToBeginning()
	{
		tweenFactor = forward ? 0f : 1f;
		startTime = Now();
		startFactor = tweenFactor;
	}

	public void PlayForward() { Play(true); }

	public void Play(bool playForward)
	{
		forward = playForward;
		startTime = Now();
		startFactor = tweenFactor;
		playing = true;
		enabled = true;
	}

	/// <summary>
	/// This stub only moves tweenFactor linearly and then calls onFinished. NGUI's UITweener also
	/// samples its curve and applies the value to its target.
	/// </summary>
	protected virtual void Update()
	{
		if (!playing) return;
		float elapsed = Now() - startTime - delay;
		if (elapsed < 0f) return;
		float step = duration > 0f ? elapsed / duration : 1f;
		tweenFactor = Mathf.Clamp01(forward ? startFactor + step : startFactor - step);
		if ((forward && tweenFactor >= 1f) || (!forward && tweenFactor <= 0f))
		{
			playing = false;
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}
}
