// Stand-in for the MoPub ad SDK: prints what it would show and serves a test reward video, whose
// callbacks reach the active object tagged LevelManager.
using System;
using UnityEngine;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
	public const string _HeyZappVideoRewardId = "test-reward-video";
	public const string _bannerAdUnitId = "test-banner";
	public const string _interstitialOnStartId = "test-interstitial-start";
	public const string _interstitialOnGpEndId = "test-interstitial-end";

	static void Print(string what) { Console.WriteLine("ad: " + what); }

	static void Callback(string method)
	{
		GameObject target = GameObject.FindGameObjectWithTag("LevelManager");
		if (target != null) target.SendMessage(method);
	}

	public static void initializeRewardVideo(string id) { Print("init reward video " + id); }

	public static void requestRewardVideo(string id)
	{
		Print("request reward video " + id);
		// Reports the load at once, within the same call; the real SDK reports it later, after
		// loading.
		Callback("videoLoaded");
	}

	public static void showRewardVideo(string id)
	{
		Print("reward video " + id);
		Callback("videoComplete");
	}

	public static void loadAd(string id) { Print("load " + id); }

	public static void showAd(string id) { Print("interstitial " + id); }

	public static void initBanner(string id, MoPubAdPosition position) { Print("init banner " + id + " " + position); }

	public static void showBanner() { Print("banner shown"); }

	public static void hideBanner() { Print("banner hidden"); }

	public static void showLogs(bool value) { Print("logs " + value); }
}
