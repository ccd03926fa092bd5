/*
 * Clicks and slides through the MainMenu and Selection scenes, checking scene changes, saved and
 * applied volumes, the remove-ads purchase, the exit panel, level paging with its best time and
 * rewarded-video slots; the last test calls GroundMaterialManager directly on a new GameObject.
 */
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void PlayOpensSelectionAndBackReturns()
	{
		Start("MainMenu");
		Play("click Play");
		Assert.Equal("Selection", Host.Scene);
		Play("click Back");
		Assert.Equal("MainMenu", Host.Scene);
	}

	[Fact]
	public void SettingSlidersSaveSoundAndMusic()
	{
		Start("MainMenu");
		Play("click Setting", "slide Sound 0.25", "slide Music 0.5", "click Close");
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("Sound"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("Music"));
		Assert.Equal(0.25f, Get<AudioSource>("Effects").volume);
		Assert.Equal(0.5f, Get<AudioSource>("MenuMusic").volume);
		Assert.False(Shown("SettingPanel"));
	}

	[Fact]
	public void RemoveAdsNeedsAPaidAnswer()
	{
		Start("MainMenu");
		Play("click Setting", "click RemoveAds");
		Assert.False(PlayerPrefs.HasKey("RemoveAds"));
		// Clicking RemoveAds without a paid answer saves nothing; once Paid is set, Restore saves
		// 1.
		Purchases.instance.Paid = true;
		Play("click Restore");
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
	}

	[Fact]
	public void ExitPanelDismissesOrQuits()
	{
		Start("MainMenu");
		Play("click Exit", "click Dismiss");
		Assert.False(Shown("ExitPanel"));
		Play("click Exit", "click ExitPanel/Exit");
		Assert.True(Host.Quit);
	}

	[Fact]
	public void LevelsWrapBothWaysAndShowTheBestTime()
	{
		// Previous from slot 1 wraps to slot 12, whose key is Level11; 125.6 s shows as 02 : 06,
		// rounded to 126 s rather than cut to 125.
		PlayerPrefs.SetFloat("Level11", 125.6f);
		Start("Selection");
		Play("click Previous");
		Assert.True(Shown("Slot12/Level12"));
		Assert.False(Shown("Slot1"));
		Assert.Equal("02 : 06", Get<Text>("LevelTime").text);
		Play("click Next");
		Assert.True(Shown("Slot1/Level1"));
		Assert.Equal("00 : 00", Get<Text>("LevelTime").text);
	}

	[Fact]
	public void RewardedVideoOffersTheNextSlot()
	{
		Start("Selection");
		// The first click leaves the value at 0; the second sets it to 1.
		Play("click Video1");
		Assert.Equal(0, PlayerPrefs.GetInt("RewardedVideo"));
		Play("click Video1");
		Assert.Equal(1, PlayerPrefs.GetInt("RewardedVideo"));
		Assert.False(Shown("Video1"));
		Play("click Next");
		Assert.True(Shown("Video2"));
		Assert.False(Shown("Lock2"));
		Play("click Next");
		Assert.True(Shown("Lock3"));
		Assert.False(Shown("Video3"));
	}

	[Fact]
	public void GroundMaterialIsTheFirstMatch()
	{
		var ice = new PhysicMaterial();
		var manager = new GameObject("Ground").AddComponent<GroundMaterialManager>();
		Assert.Null(manager.GetGroundMaterial(ice));
		var first = new GroundMaterial { physicMaterial = ice };
		// Two entries hold ice, and the earlier must win; an unmatched material, or no list set
		// yet, gives null.
		manager.groundMaterials = new[] { new GroundMaterial { physicMaterial = new PhysicMaterial() }, first, new GroundMaterial { physicMaterial = ice } };
		Assert.Same(first, manager.GetGroundMaterial(ice));
		Assert.Null(manager.GetGroundMaterial(new PhysicMaterial()));
	}
}
