// Stand-in for the ad and store plug-in: no ad network or store can be reached here. Each call says
// what the plug-in would show; a rewarded video is loaded by a request and, once shown, its reward goes
// to the game. The purchase stand-in always answers unpaid.
using UnityEngine;
using UnityEngine.Events;

public class LanletraPlugin
{
	public static LanletraPlugin instance = new LanletraPlugin();

	public void ShowInterstitital() => Debug.Log("Ad: interstitial shown");

	public void HideBanner() => Debug.Log("Ad: banner hidden");

	public void LoadGPAd() => Debug.Log("Ad: interstitial loaded");

	public void ShowGPAd() => Debug.Log("Ad: loaded interstitial shown");
}

public class RewardedVideoHandler
{
	public static RewardedVideoHandler instance = new RewardedVideoHandler();

	bool loaded;

	public void RequestRewardBasedVideo()
	{
		loaded = true;
		Debug.Log("Ad: rewarded video loaded");
	}

	public bool isRewardLoaded() => loaded;

	public void ShowRewardBasedVideo(RewardedVideoType type)
	{
		loaded = false;
		Debug.Log("Ad: rewarded video watched, " + type);
		if (type == RewardedVideoType.TimeReward)
			LevelSelectionScript.LSScript.RewardedVideoSuccessful();
		else if (type == RewardedVideoType.LevelOpen)
			UIManager.UI_Manager.SuccessfulExtraTime();
	}
}

public class AllGameIcons
{
	public static AllGameIcons instance = new AllGameIcons();

	public void ChangeRandomIcons() => Debug.Log("Icons: other games shown");

	public void StopChangingIcons() => Debug.Log("Icons: other games stopped");
}

public static class AGameUtils
{
	public static void rateUsLink() => Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.construction");
}

public class Purchases
{
	public static Purchases instance = new Purchases();

	// No store answers here: only a test's own call sets this.
	public bool Paid;

	public void Buy(string product, UnityAction<bool> done) => Answer("bought " + product, done);

	public void Restore(string product, UnityAction<bool> done) => Answer("restored " + product, done);

	void Answer(string what, UnityAction<bool> done)
	{
		Debug.Log("Store: " + what + (Paid ? ": paid" : ": unpaid"));
		done(Paid);
	}
}
