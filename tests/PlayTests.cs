/*
 * Plays Beginner or another chosen level and checks driving input, checkpoints, the parking meter,
 * sound, pause and help, traffic, camera and gizmos. Manager and Car look their objects up on
 * every use, because each scene load gives a new set of objects.
 */
using System.Collections.Generic;
using EVP;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class PlayTests : Game
{
	static GameManager Manager { get { return Get<GameManager>("LevelManager"); } }

	static VehicleController Car { get { return Get<VehicleController>("Car0"); } }

	/// <summary>
	/// Positions count as equal within 0.05 units.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.05f, "expected " + expected + ", was " + actual);
	}

	[Fact]
	public void LevelStartShowsTheChosenLevelCarCameraTimerAndLanguage()
	{
		Play(mode: 2, level: 3, car: 2, language: 1);
		Assert.Equal("Pro", Find("Level3").transform.parent.name);
		Assert.False(Shown("Beginner"));
		Assert.False(Shown("Level2"));
		Assert.True(Shown("Car2"));
		Assert.False(Shown("Car0"));
		Transform spawn = Find("Spawns2").transform.GetChild(3);
		Near(spawn.position, Find("Car2").transform.position);
		Assert.Equal(30, Find("Car2").transform.eulerAngles.y, 3);
		SmoothFollow follow = Get<SmoothFollow>("Main Camera");
		Assert.Same(Find("Car2").transform.GetChild(2), follow.target);
		Assert.Equal(6.67f, follow.distance);
		Assert.Equal(1.54f, follow.height);
		// The Pro clock starts at 80 s, and one 0.02 s frame has passed by the time Play returns.
		Assert.Equal(80 - 0.02f, Manager.game_timer, 3);
		Assert.True(Shown("Chinese"));
		Assert.False(Shown("English"));
	}

	[Fact]
	public void PedalsAndArrowsDrive()
	{
		Play();
		Assert.True(Shown("Arrows"));
		Assert.False(Shown("Wheel0"));
		Run("press carControls Race");
		Assert.Equal(1, Car.throttleInput);
		Run("press carControls RaceUp");
		Assert.Equal(0, Car.throttleInput);
		Run("press carControls Reverse");
		Assert.Equal(-1, Car.throttleInput);
		Run("press carControls ReverseUp");
		Assert.Equal(0, Car.throttleInput);
		Run("press getSteerValue Right");
		Assert.Equal(1, Car.steerInput);
		Run("press getSteerValue Left");
		Assert.Equal(-1, Car.steerInput);
		Run("press pointerUp -1");
		Assert.Equal(0, Car.steerInput);
	}

	[Fact]
	public void WheelSteers()
	{
		Play(steer: 1, language: 2);
		Assert.True(Shown("Wheel2"));
		Assert.False(Shown("Arrows"));
		Run("drag Wheel2 100");
		// A drag of 100 gives half lock; -300 ends at the full left lock of -1.
		Assert.Equal(0.5f, Car.steerInput);
		Run("drag Wheel2 -300");
		Assert.Equal(-1, Car.steerInput);
	}

	[Fact]
	public void TiltSteersWithSensitivity()
	{
		Play(steer: 2);
		Assert.False(Shown("Wheel0"));
		Assert.False(Shown("Arrows"));
		Run("tilt 0.3");
		Assert.Equal(0.3f, Car.steerInput, 4);
		Run("press commonBtnEvents sensivity_right");
		Assert.Equal(0.58f, Manager.sesitivity[0].value, 4);
		Run("press commonBtnEvents sensivity_left");
		Assert.Equal(0.504f, Manager.sesitivity[2].value, 4);
		// Steering is tilt × slider value × 2, so the first 0.3 from a tilt of 0.3 means the
		// slider starts at 0.5.
		Assert.Equal(0.3f * 0.504f * 2, Car.steerInput, 4);
	}

	[Fact]
	public void CheckpointsInTurnThenThePointer()
	{
		Play();
		Run("wait 1.1");
		Assert.Equal("green", Get<MeshRenderer>("CheckPoint0").material.name);
		Assert.Equal("yellow", Get<MeshRenderer>("CheckPoint1").material.name);
		Assert.Equal("CheckPoint0", Get<LookAtTarget>("Arrow").tar.name);
		Run("touch Car0 CheckPoint1");
		// CheckPoint1 is refused while CheckPoint0 is still open, and the count stays 0.
		Assert.Contains("no contact", Out);
		Assert.Equal(0, GameManager.checkpoint_counts);
		Run("touch Car0 CheckPoint0");
		Assert.Equal(1, GameManager.checkpoint_counts);
		Assert.Contains("sound: check_point", Out);
		// A passed checkpoint is moved out to (1000, 1000, 1000); Find still finds it.
		Near(new Vector3(1000, 1000, 1000), Find("CheckPoint0").transform.position);
		Assert.Equal("green", Get<MeshRenderer>("CheckPoint1").material.name);
		Assert.Equal("CheckPoint1", Get<LookAtTarget>("Arrow").tar.name);
		Assert.False(CheckParking.can_count);
		Run("touch Car0 CheckPoint1");
		Assert.True(CheckParking.can_count);
		Assert.Equal("ParkingPointer", Get<LookAtTarget>("Arrow").tar.name);
		Assert.Equal(341.6, Find("Arrow").transform.eulerAngles.y, 1);
	}

	[Fact]
	public void ParkZoneBeforeCheckpointsOnlyShowsTheCircle()
	{
		Play();
		// Before both checkpoints are passed, a park zone shows only the circle and never the
		// meter.
		Run("touch Car0 Park0", "touch Back FrontPark");
		Assert.True(Shown("CompleteCircle"));
		Assert.False(Shown("ParkSlider"));
		Run("leave Car0 Park0");
		Assert.False(Shown("CompleteCircle"));
	}

	[Fact]
	public void ParkingMeterCountsZonesAndCompletes()
	{
		Play();
		Run("touch Car0 CheckPoint0", "touch Car0 CheckPoint1", "touch Front FrontPark", "touch Back FrontPark");
		// Front touching FrontPark marks a wrong park; leaving Park0 and touching with Back clears
		// it.
		Assert.True(Shown("WrongPark"));
		Assert.False(Shown("ParkSlider"));
		Run("leave Car0 Park0", "touch Back FrontPark");
		Assert.False(Shown("WrongPark"));
		Assert.True(Shown("ParkSlider"));
		for (int i = 0; i < 5; i++) Run("touch Car0 Park" + i);
		// Each zone is worth 0.15: five zones give 0.75 and, after leaving Park4, four give 0.6.
		Assert.Equal(0.75f, Get<Slider>("ParkSlider").value, 4);
		Assert.Equal("green_park", Get<Image>("Fill").overrideSprite.name);
		Run("leave Car0 Park4");
		Assert.Equal(0.6f, Manager.parking_slider.value, 4);
		Assert.Equal("blue_park", Manager.fill.overrideSprite.name);
		Assert.False(Shown("ParkSlider"));
		Assert.False(ParkingValue.is_calculate);
		Run("touch Car0 Park4");
		Assert.Equal(0.6f, Manager.parking_slider.value, 4);
		// Touching Park4 again adds nothing until Front touches BackPark; after that, Park4 and
		// then Park5 finish parking with full brake.
		Run("touch Front BackPark", "touch Car0 Park4");
		Assert.False(Shown("Panel2"));
		Run("touch Car0 Park5");
		Assert.Equal(1, Car.brakeInput);
		Assert.True(Shown("Panel2"));
	}

	[Fact]
	public void SoundButtonInPlayAndSavedMute()
	{
		Play();
		Assert.Contains("sound: game_play", Out);
		Run("press soundCheck");
		Assert.True(Get<AudioSource>("Main Camera").mute);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		// The scene has several sound buttons, and those at index 2 and 0 both follow the toggle.
		Assert.Equal("sound_off", Manager.btn_sound[2].image.sprite.name);
		Run("press soundCheck");
		Assert.False(Get<AudioSource>("Main Camera").mute);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("sound_on", Manager.btn_sound[0].image.sprite.name);
		PlayerPrefs.SetInt("Sound", 0);
		// Reloading with Sound saved as 0 starts the camera's music muted.
		Play();
		Assert.True(Get<AudioSource>("Main Camera").mute);
	}

	[Fact]
	public void PauseStopsTimeAndHelpPagesWrap()
	{
		Play();
		Run("press commonBtnEvents Pause");
		float left = Manager.game_timer;
		Run("wait 1");
		Assert.Equal(left, Manager.game_timer);
		Assert.True(Shown("Panel1"));
		Run("press commonBtnEvents Help", "press commonBtnEvents HelpRight");
		// Four help pages wrap both ways: right from 0 gives 1, two lefts give 3 by way of 0, and
		// right from 3 returns to 0.
		Assert.True(Shown("Panel7"));
		Assert.True(Shown("Page1"));
		Assert.False(Shown("Page0"));
		Run("press commonBtnEvents HelpLeft", "press commonBtnEvents HelpLeft");
		Assert.True(Shown("Page3"));
		Run("press commonBtnEvents HelpRight");
		Assert.True(Shown("Page0"));
		Run("press commonBtnEvents HelpCross");
		Assert.True(Shown("Panel1"));
		Run("press commonBtnEvents Close");
		Assert.Equal(1, Time.timeScale);
		Run("press commonBtnEvents Pause", "press commonBtnEvents Resume");
		Assert.True(Shown("Panel0"));
		// The clock has dropped below the paused value, so time ran again after Close and Resume.
		Assert.True(Manager.game_timer < left);
		Run("press commonBtnEvents Pause", "press commonBtnEvents PauseCross");
		Assert.True(Shown("Panel0"));
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData("Restart", "1")]
	[InlineData("MainMenu", "MainMenu")]
	[InlineData("LevelSelection", "LevelSelection")]
	public void PauseMenuLeavesWithTimeRunning(string button, string scene)
	{
		Play();
		Run("wait 1", "press commonBtnEvents Pause", "press commonBtnEvents " + button);
		Assert.Equal(scene, Player.sceneName);
		Assert.Equal(1, Time.timeScale);
		// Restart reloads Beginner level 0 with a fresh 120 s clock, less the first 0.02 s frame.
		if (scene == "1") Assert.Equal(120 - 0.02f, Manager.game_timer, 3);
	}

	[Fact]
	public void TrafficLoopsOverWaypointsAndStopsForThePlayer()
	{
		Play();
		List<int> visited = new List<int>();
		// 2400 frames are 48 s at 0.02 s each; a point is recorded when the traffic car is within
		// 2 units of it, and repeats in a row are dropped.
		for (int frame = 0; frame < 2400; frame++)
		{
			Player.Frame();
			for (int i = 0; i < 5; i++)
				if (Vector3.Distance(Find("Traffic").transform.position, Find("Point" + i).transform.position) <= 2 && (visited.Count == 0 || visited[^1] != i))
					visited.Add(i);
		}
		// The route passes all five points in order and starts over at Point0.
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 0 }, visited);
		Run("touch Car0 Traffic");
		Vector3 stopped = Find("Traffic").transform.position;
		Run("wait 1");
		Near(stopped, Find("Traffic").transform.position);
		Run("leave Car0 Traffic", "wait 1");
		// Once the player leaves, one second is enough for the traffic car to move more than 3
		// units.
		Assert.True(Vector3.Distance(stopped, Find("Traffic").transform.position) > 3);
	}

	[Fact]
	public void CameraFollowsBehindAndTurns()
	{
		Play();
		Run("wait 5");
		// Both positions lie 7.26 units from (0, 3, -10): first along -z, then along -x after the
		// 90° turn.
		Near(new Vector3(0, 3, -17.26f), Find("Main Camera").transform.position);
		Run("press CamChange 90", "wait 5");
		Near(new Vector3(-7.26f, 3, -10), Find("Main Camera").transform.position);
		Assert.Equal(90, Find("Main Camera").transform.eulerAngles.y, 1);
	}

	[Fact]
	public void GizmosDrawYellowSpheres()
	{
		Play();
		Run("gizmos");
		// RGBA(1, 0.92, 0.016, 1) is Unity's yellow; five spheres are drawn in all.
		Assert.Contains("gizmo: sphere at (30.00, 0.00, 40.00) radius 0.5 RGBA(1, 0.92, 0.016, 1)", Out);
		Assert.Equal(5, Out.Split("gizmo: ").Length - 1);
	}
}
