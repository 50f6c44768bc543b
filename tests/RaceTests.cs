/*
 * Checks the race from the camera's side: the intro sweep and handover to the game camera, the
 * chase camera's countdown poses and follow offset, cycling fixed views, speed-based field of
 * view, rocking on sand, the finish camera, and the lap readout with its FormatTime helper. Near
 * compares vectors within a tolerance of 0.3 by default and reports both values on failure. Tests
 * that need the intro start with Game.Start and a firstTime pref of 1.
 */
using System.Collections.Generic;
using RacingGameKit;
using UnityEngine;
using Xunit;

public class RaceTests
{
	static void Near(Vector3 expected, Vector3 actual, float within = 0.3f) { Assert.True((expected - actual).magnitude < within, "expected " + expected + ", was " + actual); }

	[Fact]
	public void OpeningSweepSlidesToTheEndThenHandsOverAndStartsTheRace()
	{
		Game.Start("TrackCanada", "firstTime\t1");
		Camera intro = Game.Get<Camera>("_IntroCamera");
		Assert.Same(intro, Camera.current);
		Assert.False(Game.Get<Camera>("_GameCamera").enabled);
		// After 59 frames the intro camera is at the end of its sweep. It hands over within 65
		// more frames, and one frame after that the race clock is counting.
		Host.Frames(59);
		Near(new Vector3(240, 12, 124), intro.transform.position);
		Host.Frames(65);
		Assert.Same(Game.Get<Camera>("_GameCamera"), Camera.current);
		Assert.True(Camera.current.enabled);
		Assert.False(intro.enabled);
		Host.Frame();
		Assert.True(Game.Get<Race_Manager>("_RaceManager").TimeTotal > 0);
	}

	[Fact]
	public void ChaseCameraTakesTheCountdownPosesThenFollowsBehindTheTarget()
	{
		Game.Start("TrackCanada", "firstTime\t1");
		var jerk = Game.Get<CameraJerk>("_GameCamera");
		// During the countdown the chase settings use a side pose of angle 90, height 2 and
		// distance 7. After 125 frames they change to 0, 3 and 9.
		Assert.Equal((90f, 2f, 7f), (jerk.GameCameraSettings.CameraAngle, jerk.GameCameraSettings.Height, jerk.GameCameraSettings.Distance));
		Host.Frames(125);
		Assert.Equal((0f, 3f, 9f), (jerk.GameCameraSettings.CameraAngle, jerk.GameCameraSettings.Height, jerk.GameCameraSettings.Distance));
		Game.Do("drive 36");
		Host.Frames(60);
		Vector3 target = Game.Car().transform.FindChild("_CameraTarget").position;
		// Driving along the default heading, the camera sits 3 up and 9 back from _CameraTarget
		// and looks straight at it.
		Near(target + new Vector3(0, 3, -9), jerk.transform.position);
		Near(target - jerk.transform.position, jerk.transform.forward * (target - jerk.transform.position).magnitude);
	}

	[Fact]
	public void CameraChangeCyclesTheFixedViewsWithoutTheBackCameraAndReturns()
	{
		Game.Race();
		var jerk = Game.Get<CameraJerk>("_GameCamera");
		Camera cam = Game.Get<Camera>("_GameCamera");
		// The first press leaves the chase view (-1) for fixed view 0 at the hood with fov 70. The
		// next view, 1, has fov 80. Pressing again returns to -1, unparented but still holding its
		// target.
		Game.Do("button CameraChange");
		Assert.Equal((0, 70f), (jerk.CurrentCameraPosition, cam.fov));
		Assert.Equal(Game.Car().transform.FindChild("_CameraLocations").FindChild("Hood").position, jerk.transform.position);
		Game.Do("ask view");
		Host.Frames(3);
		Assert.Equal((1, 80f), (jerk.CurrentCameraPosition, cam.fov));
		Game.Do("button CameraChange");
		Assert.Equal(-1, jerk.CurrentCameraPosition);
		Assert.Null(jerk.transform.parent);
		Assert.NotNull(jerk.target);

		Scenes.Start(3);
		// In a restarted scene where no object is named _CameraLocations, the button keeps the
		// chase view and raises no exception.
		GameObject.Find("_CameraLocations").name = "Scenery";
		Host.Frames(126);
		jerk = Game.Get<CameraJerk>("_GameCamera");
		Game.Do("button CameraChange");
		Assert.Equal(-1, jerk.CurrentCameraPosition);
		Assert.DoesNotContain(Host.Events, e => e.StartsWith("exception"));
	}

	[Fact]
	public void FieldOfViewWidensWithSpeedInTheChaseViewOnly()
	{
		Game.Race();
		Camera cam = Game.Get<Camera>("_GameCamera");
		// In the chase view fov stays 60 at 10 km/h and reaches 63.2 at 100 km/h. In a fixed view
		// it holds that view's 70 even at 270 km/h.
		Game.Do("drive 10");
		Assert.Equal(60f, cam.fov);
		Game.Do("drive 100");
		Assert.Equal(63.2f, cam.fov, 2);
		Game.Do("button CameraChange");
		Game.Do("drive 270");
		Assert.Equal(70f, cam.fov);
	}

	[Fact]
	public void CameraRocksBetweenTheJerkLimitsOnSandAboveFiveMetresASecond()
	{
		Game.Race();
		var jerk = Game.Get<CameraJerk>("_GameCamera");
		Game.Do("touch Sand");
		// 17 km/h is about 4.7 m/s, below the 5 m/s limit, so the angle stays 0. At 72 km/h, which
		// is 20 m/s, only +0.1 and -0.1 occur over six frames.
		Game.Do("drive 17");
		Assert.Equal(0f, jerk.curJerkAngle);
		Game.Do("drive 72");
		var seen = new HashSet<float>();
		for (int i = 0; i < 6; i++)
		{
			Host.Frame();
			seen.Add(jerk.curJerkAngle);
		}
		Assert.Equal(new HashSet<float> { 0.1f, -0.1f }, seen);
		// Leaving sand freezes the angle where it was instead of resetting it.
		Game.Do("leave Sand");
		float held = jerk.curJerkAngle;
		Host.Frames(3);
		Assert.Equal(held, jerk.curJerkAngle);
	}

	[Fact]
	public void FinishTurnsTheCameraToTheSideEnablesEndCamAndHidesTheReadout()
	{
		Game.Race();
		var jerk = Game.Get<CameraJerk>("_GameCamera");
		Game.Do("lap");
		Game.Do("lap");
		Assert.False(jerk.endCam.enabled);
		// The third lap finishes the race, turns the camera to 90, enables endCam and removes the
		// lap readout.
		Game.Do("lap");
		Assert.True(Game.Get<Race_Manager>("_RaceManager").IsRaceFinished);
		Assert.Equal(90f, jerk.GameCameraSettings.CameraAngle);
		Assert.True(jerk.endCam.enabled);
		Assert.True(Game.Happened("log: endcam on"));
		Assert.Null(GameObject.Find("LapUI"));
		Assert.DoesNotContain(Host.Drawn, c => c.Text != null && c.Text.StartsWith("Laps"));
	}

	[Fact]
	public void ReadoutShowsLapsTimesAndPosition()
	{
		Game.Race();
		// The first 30 frames let the readout fill in its lap and position text.
		Host.Frames(30);
		Assert.NotNull(Game.Drawn("Laps 1/3"));
		Assert.NotNull(Game.Drawn("Pos   1/3"));
		Game.Do("lap");
		Assert.NotNull(Game.Drawn("Laps 2/3"));
		var race = Game.Get<Race_Manager>("_RaceManager");
		var info = Game.Get<UpdateRaceInfoGui>("LapUI");
		// After one lap the lap time has restarted, so it must differ from the total time.
		Assert.Equal(info.FormatTime(race.TimeCurrent, true, 2f), info.guiLaptime.text);
		Assert.Equal(info.FormatTime(race.TimeTotal, true, 2f), info.guiTotalTime.text);
		Assert.NotEqual(info.guiLaptime.text, info.guiTotalTime.text);
		Assert.NotNull(Game.Drawn(info.guiTotalTime.text));
	}

	[Theory]
	[InlineData(0f, true, 2f, "00:00:00")]
	[InlineData(-3f, true, 2f, "00:00:00")]
	[InlineData(65.437f, true, 2f, "01:05:44")]
	[InlineData(65.05f, true, 1f, "01:05:5")]
	[InlineData(65.437f, false, 2f, "01:05")]
	public void FormatTimeShowsMinutesSecondsAndHundredths(float seconds, bool fraction, float decimals, string shown)
	{
		// Negative times show as zero. 65.437 s becomes 1 minute, 5 seconds and 0.437 shown to two
		// digits as 44. With fraction false, only minutes and seconds appear.
		Assert.Equal(shown, new GameObject("Readout").AddComponent<UpdateRaceInfoGui>().FormatTime(seconds, fraction, decimals));
	}
}
