/*
 * Checks the menu scenes from the outside by reading what the last frame drew (Host.Drawn) and
 * what it recorded (Host.Events). Each test starts a scene through Game.Start, which writes the
 * given PlayerPrefs lines, resets the shared statics and runs one frame. Clicks go two ways.
 * Game.Click clears the events and clicks a drawn control's centre. Host.Click followed by
 * Host.Frame aims at a chosen point and keeps older events. Drawn, Events, Screen and the game's
 * statics are shared by every test, so the tests rely on parallel runs being turned off for the
 * assembly and put back anything global they change.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// With this pref line the player has already had the first-run bonus, so the menu opens on its
	/// buttons. The first test shows a fresh start writing firstTime as "1".
	/// </summary>
	const string Returning = "firstTime\t1";

	[Fact]
	public void FirstRunShowsTheBonusAndGivesThreeNitro()
	{
		Game.Start("MainMenu");
		Assert.Contains(Host.Drawn, c => c.Text != null && c.Text.StartsWith("Congratulations!"));
		// While the bonus box is up, START GAME is not drawn; only after OK does it appear.
		Assert.Null(Game.Drawn("START GAME"));
		// Game.Start sets nitro to 0, so the 3 here and in the saved pref come from the first-run
		// bonus alone.
		Assert.Equal(3, microTrans.nitro);
		Assert.Equal("3", Game.Pref("nitro"));
		Assert.Equal("1", Game.Pref("firstTime"));
		Game.Click("OK");
		Assert.NotNull(Game.Drawn("START GAME"));
	}

	[Fact]
	public void ReturningPlayerKeepsNitroAndStartGoesToLevelSelectNewPlayerToCanada()
	{
		Game.Start("MainMenu", Returning, "nitro\t7", "Last Track\t2");
		Assert.Equal(7, microTrans.nitro);
		Rect start = Game.Drawn("START GAME").Rect;
		// Host.Click aims one pixel inside the corner and keeps earlier events; the next frame's
		// OnGUI consumes the click.
		Host.Click(start.x + 1, start.y + 1);
		Host.Frame();
		Assert.True(Game.Happened("sound: click at 1"));
		// Load runs at the end of the frame and clears the objects but not Drawn, so Drawn still
		// holds what the menu drew in the frame that requested the load, the loading image among
		// it.
		Assert.NotNull(Game.Drawn("LoadingImage"));
		Assert.Equal(1, Application.loadedLevel);

		// Without a "Last Track" pref, START GAME goes to TrackCanada rather than the level select
		// at index 1.
		Game.Start("MainMenu", Returning);
		Game.Click("START GAME");
		Assert.Equal("TrackCanada", Scenes.Names[Application.loadedLevel]);

		Game.Start("MainMenu", Returning, "nitro\t1", "unlimitedNitro\t1");
		// The stored 1 becomes 6 once the unlimitedNitro pref is read at load.
		Assert.Equal(6, microTrans.nitro);
		// SendMessage calls onStart(true) on every script of StartButton outside any frame. The
		// requested load only happens at the end of the next Host.Frame.
		GameObject.Find("StartButton").SendMessage("onStart", true);
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MoreGamesOpensTheStorePageWithAnalytics()
	{
		Game.Start("MainMenu", Returning);
		Game.Click("MORE GAMES");
		Assert.True(Game.Happened("sound: click at 1"));
		Assert.True(Game.Happened("url opened: https://play.google.com/store/apps/developer?id=EXAMPLE.STUDIO"));
		Assert.True(Game.Happened("analytics hit: Event category=More Games screen=ButtonClicked"));
	}

	[Fact]
	public void SiteButtonOpensThePortal()
	{
		Game.Start("Results");
		Game.Click("Visit our site");
		Assert.True(Game.Happened("sound: click at 1"));
		Assert.Contains(Host.Events, e => e.StartsWith("url opened: http://www.gameportal.example"));
	}

	[Fact]
	public void AddToSiteButtonDrawsAndItsOnStartLoadsLevelToLoad()
	{
		Game.Start("Results");
		Game.Click("Add to your site");
		// Results is scene 11, and it still is after the click, so that button alone loads
		// nothing; the AddToSite onStart message does.
		Assert.Equal(11, Application.loadedLevel);
		Game.Do("send AddToSite onStart");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void QuitPlaysTheClickAndQuits()
	{
		Game.Start("MainMenu", Returning);
		// The quit control is hit by a raw point in the default 1280x760 screen, not found by its
		// text.
		Host.Click(1000, 720);
		Host.Frame();
		Assert.True(Game.Happened("sound: click at 1"));
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void FlagSwitchesTheLanguageAndLoadsTheStartScene()
	{
		Game.Start("Languages", Returning);
		// Game.Drawn matches image names as well as text, so a flag is clicked by its texture's
		// name.
		Game.Click("Languages/Assets/German/Flag");
		Assert.Equal(0, Application.loadedLevel);
		// The start scene, index 0, now draws its German label, which shows the language switched
		// before the load.
		Assert.NotNull(Game.Drawn("SPIEL STARTEN"));
	}

	[Fact]
	public void CurrentFlagComesFirstAndOnlySelectsAndTheLoadingScreenHidesTheFlags()
	{
		Game.Start("Languages", Returning);
		Language.SwitchLanguage("German");
		Host.Frame();
		// Indexes follow draw order: after switching to German, the German flag is drawn right
		// after the first control and before the English one.
		Assert.Equal("Languages/Assets/German/Flag", Host.Drawn[1].Image);
		Assert.Equal("Languages/Assets/English/Flag", Host.Drawn[2].Image);
		Rect current = Host.Drawn[1].Rect;
		Host.Click(current.x + 1, current.y + 1);
		Host.Frames(2);
		Assert.True(Language.Selected);
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(Game.Drawn("SPIEL STARTEN"));

		Game.Start("Languages");
		// Activating the child sends Awake to its scripts at once; the next frame's OnGUI then
		// draws no flags.
		GameObject.Find("Languages").transform.FindChild("LoadingScreen").gameObject.SetActive(true);
		Host.Frame();
		Assert.Null(Game.Drawn("Languages/Assets/English/Flag"));
	}

	[Fact]
	public void StartOnAnOpenTrackLoadsItUnderTheLoadingImage()
	{
		// Nitro 3 is passed so the level select skips the no-nitro message that the test at 982
		// expects.
		Game.Start("LevelSelect", 3);
		Rect start = Game.Drawn("START").Rect;
		Host.Click(start.x + 1, start.y + 1);
		Host.Frame();
		Assert.NotNull(Game.Drawn("LoadingImage"));
		Assert.True(Game.Happened("log: Start Loading"));
		// The click's frame only draws the loading image and logs; the track loads at the end of
		// the following frame.
		Host.Frame();
		Assert.Equal("TrackCanada", Scenes.Names[Application.loadedLevel]);
	}

	[Fact]
	public void ArrowsWrapOverTheSixTracksAndShowTheBestTime()
	{
		Game.Start("LevelSelect", 3, "UAE\t01:02:03");
		// UP from track 1 wraps to 6 (UAE), whose best time is read from the "UAE" pref; DOWN
		// wraps back to 1, which has no pref and shows --/--/--.
		Game.Click("UP");
		Assert.NotNull(Game.Drawn("6"));
		Assert.NotNull(Game.Drawn("Flag UAE"));
		Assert.NotNull(Game.Drawn("01:02:03"));
		Game.Click("DOWN");
		Assert.NotNull(Game.Drawn("1"));
		Assert.NotNull(Game.Drawn("--/--/--"));
	}

	[Theory]
	[InlineData("Last Track\t2", 2)]
	[InlineData("Last Track\t9", 5)]
	[InlineData("UnlockAllLevels\t1", 5)]
	public void UnlockLimitComesFromLastTrackCappedAtFive(string pref, int limit)
	{
		Game.Start("MainMenu", Returning, pref);
		// Starts the level select at index 1 directly, and the frame runs its Start, which sets
		// lastTrackPlayed: 2 stays 2, 9 is capped at 5, and UnlockAllLevels gives 5.
		Scenes.Start(1);
		Host.Frame();
		Assert.Equal(limit, microTrans.lastTrackPlayed);
	}

	[Fact]
	public void StartOnALockedTrackShowsTheLockedMessageAndOkClosesIt()
	{
		Game.Start("LevelSelect", 3);
		Assert.Null(Game.Drawn("LockIcon"));
		// With no "Last Track" pref, one step down from track 1 reaches a locked track.
		Game.Click("DOWN");
		Assert.NotNull(Game.Drawn("LockIcon"));
		Game.Click("START");
		Assert.Contains(Host.Drawn, c => c.Text != null && c.Text.StartsWith("Information"));
		// The locked message shows, but the scene stays at index 1.
		Assert.Equal(1, Application.loadedLevel);
		Game.Click("OK");
		Assert.NotNull(Game.Drawn("START"));
	}

	[Fact]
	public void NoNitroShowsTheMessageAndImageAndTheOtherButtonsOpenTheirPages()
	{
		Game.Start("LevelSelect");
		Assert.NotNull(Game.Drawn("NitroBoost"));
		Assert.Null(Game.Drawn("START"));
		Game.Click("OK");
		Assert.Null(Game.Drawn("NitroBoost"));
		Game.Click("DefaultAd");
		Assert.True(Game.Happened("url opened: https://play.google.com/store/apps/developer?id=Sample+Studio+LLC"));
		Assert.True(Game.Happened("analytics hit: Event category=More Games screen=ButtonClicked"));
		Game.Click("MORE GAMES");
		Assert.True(Game.Happened("url opened: https://play.google.com/store/apps/developer?id=Sample.Studio"));
		Game.Click("UPGRADES");
		Assert.Equal("ShopMenu", Scenes.Names[Application.loadedLevel]);
	}

	[Fact]
	public void BestTimesShowsStoredTimesElseTrackNamesAndBackGoesToLevelSelect()
	{
		Game.Start("BestTimes", "Canada\t00:59:10");
		Assert.NotNull(Game.Drawn("00:59:10"));
		Assert.Null(Game.Drawn("Canada"));
		Assert.NotNull(Game.Drawn("Germany"));
		Assert.NotNull(Game.Drawn("UAE"));
		Assert.NotNull(Game.Drawn("Languages/Assets/English/record"));
		Game.Click("BACK");
		Assert.True(Game.Happened("sound: click at 1"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ResultsDrawsTheMenuButtonWhosePressDoesNothing()
	{
		Game.Start("Results");
		Assert.Equal("(40, 600, 300x100)", Game.Drawn("MENU").Rect.ToString());
		Game.Click("MENU");
		// The MENU press records no event and leaves the scene at 11.
		Assert.Empty(Host.Events);
		Assert.Equal(11, Application.loadedLevel);
	}

	[Fact]
	public void LocatorPlacesEachAlignmentAndLocalizesAtStart()
	{
		Game.Start("Results");
		var l = new GameObject("Locator").AddComponent<GUILocator>();
		l.width = 200; l.height = 100; l.xOffset = 10; l.yOffset = 20;
		(GUILocator.xAlignmentType, GUILocator.yAlignmentType, float, float)[] cases =
		{
			(GUILocator.xAlignmentType.Left, GUILocator.yAlignmentType.Top, 10, 20),
			(GUILocator.xAlignmentType.Middle, GUILocator.yAlignmentType.Center, 650, 400),
			(GUILocator.xAlignmentType.MiddleRelative, GUILocator.yAlignmentType.CenterRelative, 2640, 2380),
			(GUILocator.xAlignmentType.Right, GUILocator.yAlignmentType.Bottom, 1290, 780),
			(GUILocator.xAlignmentType.RightRelative, GUILocator.yAlignmentType.BottomRelative, -720, -1240),
		};
		// On the 1280x760 screen with width 200, height 100, xOffset 10 and yOffset 20, the
		// expected values are: Middle 640 + 10 = 650, Right 1280 + 10 = 1290. The relative kinds
		// multiply the offset by the size: 640 + 10×200 = 2640, 1280 − 10×200 = −720, 760 − 20×100
		// = −1240.
		foreach (var (x, y, expectedX, expectedY) in cases)
		{
			l.xAlign = x; l.yAlign = y;
			l.UpdateRect();
			Assert.Equal((expectedX, expectedY), (l.controlRect.x, l.controlRect.y));
		}
		Assert.Equal(Language.Get("MENU"), Game.Get<GUILocator>("MenuButton").text);
		l.tagText = "OK";
		l.imageText = "Flag";
		// This frame is the new locator's first, so its Start turns tagText and imageText into the
		// localized text and the flag texture.
		Host.Frame();
		Assert.Equal("OK", l.text);
		Assert.Equal("Languages/Assets/English/Flag", l.style.normal.background.name);
		var label = new GameObject("Label").AddComponent<GUILabel>();
		label.tagText = "UP";
		var button = new GameObject("Button").AddComponent<GUIButton>();
		button.tagText = "DOWN";
		button.imageText = "Flag";
		Host.Frame();
		Assert.NotNull(Game.Drawn("UP"));
		Assert.NotNull(Game.Drawn("DOWN"));
		Assert.Equal("Languages/Assets/English/Flag", button.style.normal.background.name);
	}

	[Fact]
	public void LabelAndButtonDrawThroughTheirScaleAndAPressIsIgnored()
	{
		// 1920x1140 is 1.5 times the default screen; the finally block restores it because Screen
		// is shared by all tests.
		Screen.width = 1920;
		Screen.height = 1140;
		try
		{
			Game.Start("MainMenu", Returning);
			Assert.Equal("(480, 30, 960x150)", Game.Drawn("Rally Racer").Rect.ToString());
			Assert.Equal("(30, 990, 300x120)", Game.Drawn("Credits").Rect.ToString());
			Game.Click("Credits");
			Assert.Empty(Host.Events);
			var centred = new GameObject("Centred").AddComponent<GUIButton>();
			centred.text = "Centred";
			centred.xAlign = GUILocator.xAlignmentType.Middle;
			centred.xOffset = -100; centred.width = 200; centred.height = 80;
			Host.Frame();
			// The expected rect fits a scale of 1.5: 200x80 becomes 300x120, and Middle with
			// offset −100 gives 960 − 150 = 810.
			Assert.Equal("(810, 0, 300x120)", Game.Drawn("Centred").Rect.ToString());

			Game.Start("MainMenu");
			// On a first run, the bonus box is the first control drawn.
			Assert.Equal("(510, 300, 900x300)", Host.Drawn[0].Rect.ToString());
			Assert.Equal("(810, 630, 300x120)", Game.Drawn("OK").Rect.ToString());
			Game.Click("OK");
			Assert.NotNull(Game.Drawn("START GAME"));
		}
		finally
		{
			Screen.width = 1280;
			Screen.height = 760;
		}
	}

	[Fact]
	public void ResizeScalesTheTextureInsetFrom1024x768()
	{
		Game.Start("MainMenu", Returning);
		// The expected values fit an inset of (32, 24, 256x192), scaled by 1280/1024 = 1.25 across
		// and 760/768 down. 24 × 760/768 = 23.75, which Rect.ToString's 0.# format shows as 23.8.
		Assert.Equal("(40, 23.8, 320x190)", Game.Get<GUITexture>("Logo").pixelInset.ToString());
	}
}
