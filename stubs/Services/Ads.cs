// Stand-in for the ad SDK (Unity Ads, full-screen ads, feature view): no ad is ever ready unless a test says so.
using System;
using UnityEngine;

public static class AdPayCallback
{
	public static bool doubleReward;
	public static bool icon;
}

public class AdVedioCallBack
{
	private static AdVedioCallBack instance;
	internal Action<string> callback;

	public static AdVedioCallBack Instance
	{
		get
		{
			if (instance == null) instance = new AdVedioCallBack();
			return instance;
		}
	}

	public void SetCallback(Action<string> callback) { this.callback = callback; }

	public void DoDelay(string seconds) { Debug.Log("Ads: DoDelay " + seconds); }
}

public class Adunion4Unity
{
	private static Adunion4Unity instance;
	private bool videoReady;
	private Action<bool> pendingVideo;
	private int fullScreenShown;
	private bool featureViewShown;
	private string lastVideoResult;

	public static Adunion4Unity Instance
	{
		get
		{
			if (instance == null) instance = new Adunion4Unity();
			return instance;
		}
	}

	public static void Reset()
	{
		instance = null;
		AdPayCallback.doubleReward = false;
		AdPayCallback.icon = false;
		AdVedioCallBack.Instance.callback = null;
	}

	public int FullScreenShown { get { return fullScreenShown; } }

	public bool FeatureViewShown { get { return featureViewShown; } }

	public bool IsVideoReady() { return videoReady; }

	public void ShowVideo(Action<bool> onDone)
	{
		Debug.Log("Ads: ShowVideo (ready " + videoReady + ")");
		if (videoReady)
		{
			videoReady = false;
			pendingVideo = onDone;
		}
	}

	public void ShowFullScreen(string place)
	{
		Debug.Log("Ads: ShowFullScreen " + place);
		fullScreenShown++;
	}

	public void ShowFeatureView(int place)
	{
		Debug.Log("Ads: ShowFeatureView " + place);
		featureViewShown = true;
	}

	public void HideFeatureView()
	{
		Debug.Log("Ads: HideFeatureView");
		featureViewShown = false;
	}

	public void VideoCallBack_Double(string result)
	{
		Debug.Log("Ads: VideoCallBack_Double " + result);
		lastVideoResult = result;
	}

	// Test hooks.
	public void SetVideoReady(bool ready) { videoReady = ready; }

	// Ends the playing video: calls ShowVideo's onDone and the AdVedioCallBack callback ("1" completed, "0" not).
	public void FinishVideo(bool completed)
	{
		Action<bool> done = pendingVideo;
		pendingVideo = null;
		if (done != null) done(completed);
		Action<string> callback = AdVedioCallBack.Instance.callback;
		if (callback != null) callback(completed ? "1" : "0");
	}
}
