/*
 * Starts a race through the Game and Host helpers and checks its visual and audio side effects:
 * minimap icons, the sand contact counter, crash sounds, blob shadow and billboard orientation,
 * sprite-sheet animation and the speedometer layout. Each test starts its own race. Drawn
 * rectangles are compared as strings, so expected values must match that formatting exactly.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RaceEffectsTests
{
	[Fact]
	public void MinimapPlacesThePlayerAndEachAddedRival()
	{
		Game.Race();
		Assert.Equal("(857, 665, 10x10)", Game.Drawn("PlayerIcon").Rect.ToString());
		Assert.Equal(2, Host.Drawn.FindAll(c => c.Image == "EnemyIcon").Count);
		Assert.Equal("(855.4, 661, 10x10)", Game.Drawn("EnemyIcon").Rect.ToString());
		// Two rival icons are drawn before any are added. An icon added with AddEnemy only counts
		// after the next Host.Frame, so the count is checked after that frame.
		Game.Get<Minimap>("_MinimapCamera").AddEnemy(Game.Car().transform);
		Host.Frame();
		Assert.Equal(3, Host.Drawn.FindAll(c => c.Image == "EnemyIcon").Count);
	}

	[Fact]
	public void MinimapShiftsTheGermanyTrack()
	{
		Game.Race("TrackGermany");
		// Only the track differs from the default race, yet the player icon moves from (857, 665)
		// to (777, 677).
		Assert.Equal("(777, 677, 10x10)", Game.Drawn("PlayerIcon").Rect.ToString());
	}

	[Fact]
	public void SandCollisionsAndTriggersCountUpAndDown()
	{
		Game.Race();
		var sand = Game.Car().GetComponent<CheckCarOnSand>();
		Game.Do("touch Sand");
		Game.Do("touch Sand");
		// Touching a non-Sand tag leaves the counter alone, so two Sand touches give 2 and each
		// leave takes one off.
		Game.Do("touch Road");
		Assert.Equal(2, sand.jerkActive);
		Game.Do("leave Sand");
		Assert.Equal(1, sand.jerkActive);
		// A real collision counts only through a rigidbody on an object tagged Sand. The second
		// exit has no rigidbody and must not decrement, so the count stays at 1.
		var dune = new GameObject("Dune") { tag = "Sand" }.AddComponent<Rigidbody>();
		var hit = new Collision { rigidbody = dune, contacts = new ContactPoint[0] };
		Game.Car().SendMessage("OnCollisionEnter", hit);
		Assert.Equal(2, sand.jerkActive);
		Game.Car().SendMessage("OnCollisionExit", hit);
		Game.Car().SendMessage("OnCollisionExit", new Collision { contacts = new ContactPoint[0] });
		Assert.Equal(1, sand.jerkActive);
	}

	[Theory]
	[InlineData("hit 20", true, "1")]
	[InlineData("hit 5", false, "0.7")]
	[InlineData("hit 20 90", false, "0.65000004")]
	public void CrashSoundsPlayAboveTheirThresholds(string hit, bool playerCrashSounds, string rivalVolume)
	{
		Game.Race();
		Host.Events.Clear();
		// The player crash sound plays at volume 1 only for the plain "hit 20". Both "hit 5" and
		// "hit 20 90" skip it, while the rival's high-speed sound plays in all three cases at the
		// volume given.
		Game.Do(hit);
		Assert.Equal(playerCrashSounds, Game.Happened("sound: crash at 1"));
		Assert.True(Game.Happened("sound: crash high speed at " + rivalVolume));
		Host.Events.Clear();
		// Direct crashes at 0.3 on the rival and 0.8 on the player must emit no events at all.
		Game.Get<CrashControllerCSharp>("RivalCar1").Crash(0.3f);
		Game.Car().GetComponent<crashScript>().Crash(0.8f);
		Assert.Empty(Host.Events);
	}

	[Fact]
	public void BlobShadowStaysAboveTheCarPointingDownAlongItsHeading()
	{
		Game.Race();
		Transform car = Game.Car().transform;
		car.eulerAngles = new Vector3(0, 90, 0);
		Game.Do("drive 50");
		Transform shadow = car.FindChild("BlobShadow");
		// After a 90-degree turn and a drive, the shadow keeps the same vertical offset above the
		// car, faces straight down, and has its up axis along the car's heading.
		Assert.True((car.position + new Vector3(0, 8.246965f, 0) - shadow.position).magnitude < 0.01f);
		Assert.True((shadow.forward - new Vector3(0, -1, 0)).magnitude < 0.01f);
		Assert.True((shadow.rotation * Vector3.up - car.forward).magnitude < 0.01f);
	}

	[Fact]
	public void BillboardFacesTheGameCamera()
	{
		Game.Race();
		Game.Do("drive 80");
		Transform sprite = GameObject.Find("Billboard").transform;
		Vector3 toCamera = (GameObject.Find("_GameCamera").transform.position - sprite.position).normalized;
		Assert.True((sprite.forward - toCamera).magnitude < 0.05f);
	}

	[Fact]
	public void SpriteStepsThroughEveryFrameAndWrapsToTheStart()
	{
		Game.Race();
		Material material = GameObject.Find("Billboard").GetComponent<Renderer>().material;
		var shown = new List<string>();
		// Only changes in offset are recorded, so frames that hold a cell add nothing. The first
		// (0.00, 0.50) anchors the check to one cycle of eight cells, top row then bottom, plus
		// the wrap back. This needs at least nine recorded offsets from that anchor.
		for (int i = 0; i < 60; i++)
		{
			Host.Frame();
			string offset = material.GetTextureOffset("_MainTex").ToString();
			if (shown.Count == 0 || shown[shown.Count - 1] != offset) shown.Add(offset);
		}
		Assert.Equal(new[] { "(0.00, 0.50)", "(0.25, 0.50)", "(0.50, 0.50)", "(0.75, 0.50)", "(0.00, 0.00)", "(0.25, 0.00)", "(0.50, 0.00)", "(0.75, 0.00)", "(0.00, 0.50)" },
			shown.GetRange(shown.IndexOf("(0.00, 0.50)"), 9));
	}

	[Fact]
	public void SpeedometerShowsTheEngineThroughItsTemplate()
	{
		Game.Race();
		Game.Do("drive 100");
		// At 100 km/h the speed, rpm and "3" labels each land in their own fixed template
		// rectangle.
		Assert.Equal("(1080, 640, 180x50)", Game.Drawn("100 KM/H").Rect.ToString());
		Assert.Equal("(1080, 690, 180x30)", Game.Drawn("800 RPM").Rect.ToString());
		Assert.Equal("(1020, 640, 50x50)", Game.Drawn("3").Rect.ToString());
	}
}
