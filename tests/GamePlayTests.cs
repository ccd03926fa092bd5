/*
 * Drives the GamePlay scene, and the Selection scene that loads it, with typed command lines, then
 * checks the scene, shown objects, panel texts, Time.timeScale, PlayerPrefs, camera and vehicle
 * state. Each test gets a freshly reset engine from Game, and the number passed to Start is a
 * level index, where 0 plays Level1.
 */
using System;
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : Game
{
	[Fact]
	public void ChosenLevelLoadsWithItsFirstTask()
	{
		Start("Selection");
		Play("click Level1", "wait 0.5");
		// Half a second in, the bar is only part filled; one more second brings the GamePlay
		// scene.
		Assert.InRange(Get<Image>("LoadingBar").fillAmount, 0.1f, 0.9f);
		Play("wait 1");
		Assert.Equal("GamePlay", Host.Scene);
		Assert.True(Shown("Level1/Pointers/Pointer1"));
		Assert.False(Shown("Level2"));
		var vehicle = Get<Transform>("Vehicle0");
		Assert.Equal(Get<Transform>("Level1/Starts/Start1").position, vehicle.position);
		Assert.True(vehicle.GetComponent<GUIStandardInput>().enabled);
		var camera = Camera.main.GetComponent<VehicleCameraController>();
		Assert.Same(vehicle, camera.target);
		Assert.Equal(VehicleCameraController.Mode.Follow, camera.mode);
		Assert.Equal("Load two bundles onto the truck", Get<Text>("ObjectiveText").text);
		// Time stands still until Ok; then the clock reads 00 : 59, and one waited second makes it
		// 00 : 58.
		Assert.Equal(0, Time.timeScale);
		Play("click Ok");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("00 : 59", Get<Text>("TimeText").text);
		Play("wait 1");
		Assert.Equal("00 : 58", Get<Text>("TimeText").text);
	}

	[Fact]
	public void TwoAndThreeWheelersGetTheFixedCamera()
	{
		// Level index 4 must give the camera Vehicle9 in Fixed mode.
		Start("GamePlay", 4);
		Assert.Same(Get<Transform>("Vehicle9"), Camera.main.GetComponent<VehicleCameraController>().target);
		Assert.Equal(VehicleCameraController.Mode.Fixed, Camera.main.GetComponent<VehicleCameraController>().mode);
	}

	[Fact]
	public void FinishedTaskSetsUpTheNextAndTheLastCompletesTheLevel()
	{
		Start("GamePlay", 1);
		// A child's world position adds its parent's, so this moves every pointer under
		// Level2/Pointers 100 units along z.
		Get<Transform>("Level2/Pointers").localPosition = new Vector3(0, 0, 100);
		Play("click Ok", "touch Slab1 Zone1");
		Assert.True(Shown("Roof1"));
		Assert.False(Shown("Zone1"));
		Assert.True(Shown("Vehicle1"));
		Play("touch Slab2 Zone2");
		Assert.False(Shown("Vehicle1"));
		Assert.False(Shown("Pointer1"));
		Assert.True(Shown("Vehicle2"));
		Assert.True(Shown("Pointer2"));
		Assert.True(Faces("Vehicle2/Arrow", "Pointer2"));
		Assert.Equal("Load two bundles onto the truck", Get<Text>("ObjectiveText").text);
		Play("click Ok", "touch Bundle1 Truck", "touch Bundle2 Truck");
		Assert.True(Shown("LevelComplete"));
		Assert.False(Shown("Objective"));
		// Splitting on the phrase gives one piece more than its occurrences, so Single means it
		// was written exactly once.
		Assert.Single(Output.ToString().Split("Level Complete")[1..]);
	}

	[Fact]
	public void RoadPatchesCountOnceEach()
	{
		Start("GamePlay", 2);
		// Patch1 is touched twice, yet only the fourth distinct patch completes the level.
		Play("click Ok", "touch Vehicle3 Patch1", "touch Vehicle3 Patch1", "touch Vehicle3 Patch2", "touch Vehicle3 Patch3");
		Assert.False(Shown("LevelComplete"));
		Play("touch Vehicle3 Patch4");
		Assert.True(Shown("LevelComplete"));
	}

	[Fact]
	public void LevelObjectsShowWithTheirLevelAndTask()
	{
		Start("GamePlay", 3);
		Assert.False(Shown("Cement"));
		Assert.False(Shown("Boxes"));
		Play("click Ok", "touch Bundle1 Truck", "touch Bundle2 Truck");
		Assert.True(Shown("Cement/Bag1"));
		Start("GamePlay", 8);
		Assert.True(Shown("RoofOne/Zone1"));
		Assert.False(Shown("RoofOne/Roof1"));
		Play("click Ok", "touch Bricks BrickStack");
		Assert.True(Shown("BrickGroup"));
	}

	[Fact]
	public void StarsGoAsTimeRunsOutAndTheBestTimeIsKept()
	{
		Start("GamePlay");
		// A 51 s run keeps Star2 but not Star3 and saves 51; a slower run loses Star2 but leaves
		// 51 saved, and an instant run earns Star3 and saves 1.
		Play("click Ok", "wait 50", "touch Bundle1 Truck", "touch Bundle2 Truck");
		Assert.Equal("00 : 51", Get<Text>("TimeTaken").text);
		Assert.True(Shown("Star2"));
		Assert.False(Shown("Star3"));
		Assert.Equal(51, PlayerPrefs.GetFloat("Level0"));
		Assert.False(PlayerPrefs.HasKey("RewardedVideo"));
		Play("click Restart", "click Ok", "wait 55", "touch Bundle1 Truck", "touch Bundle2 Truck");
		Assert.False(Shown("Star2"));
		Assert.Equal(51, PlayerPrefs.GetFloat("Level0"));
		Assert.Equal(1, PlayerPrefs.GetInt("RewardedVideo"));
		Play("click Restart", "click Ok", "touch Bundle1 Truck", "touch Bundle2 Truck");
		Assert.True(Shown("Star3"));
		Assert.Equal(1, PlayerPrefs.GetFloat("Level0"));
	}

	[Fact]
	public void NextMovesOnUntilAllLevelsAreDone()
	{
		Start("GamePlay");
		Play("click Ok", "touch Bundle1 Truck", "touch Bundle2 Truck", "click Next");
		Assert.True(Shown("Level2/Pointers/Pointer1"));
		Start("GamePlay", 11);
		// Level index 11 has three tasks, each opened by Ok; Next after it shows AllComplete and
		// resets the level to 0.
		Play("click Ok", "touch Bundle1 Truck", "touch Bundle2 Truck", "click Ok", "touch Slab1 Zone1", "touch Slab2 Zone2");
		Play("click Ok", "touch Slab1 Zone1", "touch Slab2 Zone2", "click Next");
		Assert.True(Shown("AllComplete"));
		Assert.Equal(0, GameManager.Level);
		Play("click Home");
		Assert.Equal("MainMenu", Host.Scene);
	}

	[Fact]
	public void TimeUpOffersExtraTimeForAVideo()
	{
		Start("GamePlay");
		Play("click Ok", "wait 60");
		Assert.True(Shown("WatchVideo"));
		Assert.Equal(0, Time.timeScale);
		Play("click Cancel");
		Assert.True(Shown("TimeUp"));
		Assert.Equal("LevelFailed", Get<AudioSource>("Music").clip.name);
		Play("click Restart", "click Ok", "wait 60", "click Watch");
		Assert.True(Shown("WatchVideo"));
		// The first Watch leaves the offer up; the second resumes time with 00 : 29 on the clock.
		Play("click Watch");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("00 : 29", Get<Text>("TimeText").text);
	}

	[Fact]
	public void PauseFreezesAndSavesTheSliders()
	{
		Start("GamePlay");
		Play("click Ok", "click Pause");
		Assert.Equal(0, Time.timeScale);
		Play("slide Sound 0.4", "slide Music 0.6", "click Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0.6f, PlayerPrefs.GetFloat("Music"));
		// The sound slider must set maxVolume on every VManager engine audio, and Restart must
		// show the saved 0.4 again.
		Assert.All(Get<VManager>("VManager").Audios, a => Assert.Equal(0.4f, a.engine.maxVolume));
		Play("click Pause", "click Restart");
		Assert.True(Shown("Objective"));
		Assert.Equal(0.4f, Get<UIManager>("UIManager").PGame.Sound.value);
		Play("click Ok", "click Pause", "click Home");
		Assert.Equal("MainMenu", Host.Scene);
	}

	[Fact]
	public void DriveButtonsAndKeysReachTheVehicle()
	{
		Start("GamePlay");
		Play("click Ok", "down Forward", "down Left");
		var vehicle = Get<VehicleController>("Vehicle0");
		Assert.Equal((1, -1), (vehicle.throttleInput, vehicle.steerInput));
		Play("up Forward", "up Left");
		Assert.Equal((0, 0), (vehicle.throttleInput, vehicle.steerInput));
		// Holding N for six seconds must leave a forward speed between 50 and 50.3; E then gives
		// an upward speed of 6 to three decimals.
		Play("down N", "wait 6");
		var body = vehicle.GetComponent<Rigidbody>();
		Assert.InRange(body.velocity.z, 50f, 50.3f);
		Play("up N", "down E");
		Assert.Equal(6, body.velocity.y, 3);
		Assert.True(Faces("Arrow", "Pointer1"));
	}
}
