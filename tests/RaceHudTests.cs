/*
 * Exercises the in-race HUD of InGameGUI: pausing with Escape, the pause menu buttons, replay,
 * sound toggling, the help overlay, car reset and the interstitial ad flow. The Paused helper
 * asserts four signs of a pause together: the HUD flag, a zero time scale, paused audio and a
 * present PauseMenu object. A test therefore fails if any one of them falls out of step. Input
 * goes through Game.Do and Game.Click, and the results are read from Host events, static
 * microTrans fields and player prefs.
 */
using RacingGameKit;
using UnityEngine;
using Xunit;

public class RaceHudTests
{
	static InGameGUI Hud() { return Game.Get<InGameGUI>("InGameGUI"); }

	static void Paused(bool paused)
	{
		Assert.Equal(paused, Hud().ispaused);
		Assert.Equal(paused ? 0f : 1f, Time.timeScale);
		Assert.Equal(paused, AudioListener.pause);
		Assert.Equal(paused, GameObject.Find("PauseMenu") != null);
	}

	[Fact]
	public void EscapePausesAndResumes()
	{
		Game.Race();
		Game.Do("key Escape");
		Paused(true);
		Assert.NotNull(Game.Drawn("RESUME"));
		Assert.True(Game.Happened("analytics hit: ScreenView screen=Pause Screen"));
		Game.Do("key Escape");
		Paused(false);
		Assert.Null(Game.Drawn("RESUME"));
		// With iasObject.ias cleared, pausing and resuming through RESUME must still work and
		// raise no exception event.
		iasObject.ias = null;
		Game.Do("key Escape");
		Game.Click("RESUME");
		Paused(false);
		Assert.DoesNotContain(Host.Events, e => e.StartsWith("exception"));
	}

	[Fact]
	public void PauseMenuResumesOpensPagesAndQuits()
	{
		Game.Race();
		Game.Do("key Escape");
		Game.Click("RESUME");
		Paused(false);
		Assert.True(Game.Happened("sound: click at 1"));
		// Once RESUME has closed the menu, the "ask pause" input reopens it.
		Game.Do("ask pause");
		Paused(true);
		Game.Click("MORE GAMES");
		Assert.True(Game.Happened("url opened: https://play.google.com/store/apps/developer?id=EXAMPLE.STUDIO"));
		Assert.True(Game.Happened("analytics hit: Event category=More Games screen=ButtonClicked"));
		// The menu's ad slot opens a different store page from MORE GAMES.
		Game.Click("DefaultAd");
		Assert.True(Game.Happened("url opened: https://play.google.com/store/apps/developer?id=Example+Studio+Ltd"));
		Game.Click("QUIT");
		// QUIT loads scene 0 and sets the time scale back to 1, so the next scene does not start
		// frozen.
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ReplayReloadsTheTrackSavesNitroAndTopsUpUnlimited()
	{
		Game.Race("TrackSpain");
		// Replay reloads TrackSpain, writes the current nitro count of 2 to the nitro pref and
		// keeps it. With unlimitedNitro set, the second replay refills it to 6 and leaves time and
		// audio running.
		microTrans.nitro = 2;
		Game.Do("key Escape");
		Game.Click("REPLAY");
		Assert.Equal("TrackSpain", Scenes.Names[Application.loadedLevel]);
		Assert.Equal("2", Game.Pref("nitro"));
		Assert.Equal(2, microTrans.nitro);
		microTrans.unlimitedNitro = true;
		Game.Do("key Escape");
		Game.Click("REPLAY");
		Assert.Equal(6, microTrans.nitro);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void SoundOffAndOnSetTheListenerVolume()
	{
		Game.Race();
		// SOUND OFF mutes both the listener and the HUD's own audio source. After SOUND ON, the
		// SOUND OFF button is drawn again.
		Game.Click("SOUND OFF");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(0f, Hud().audio.volume);
		Game.Click("SOUND ON");
		Assert.Equal(1f, AudioListener.volume);
		Assert.NotNull(Game.Drawn("SOUND OFF"));
	}

	[Fact]
	public void HelpOverlayBackRestoresTimeAudioAndTheRaceUIAndKeepsThePause()
	{
		Game.Race();
		Game.Do("key Escape");
		GameObject.Find("LapUI").SetActive(false);
		Game.Do("ask help");
		Assert.NotNull(Game.Drawn("Tilt to steer, tap the pedals to drive."));
		// Escape while help is shown does not close it; only BACK does. BACK also restores the
		// time scale, audio and the LapUI object hidden earlier, while the pause menu stays drawn.
		Game.Do("key Escape");
		Assert.True(Hud().isHelpMenuOn);
		Game.Click("BACK");
		Assert.False(Hud().isHelpMenuOn);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.NotNull(GameObject.Find("LapUI"));
		Assert.NotNull(Game.Drawn("RESUME"));
	}

	[Fact]
	public void ResetRecoversTheCarOnlyBelowFiveKmhAndNotWhilePaused()
	{
		Game.Race();
		var controller = Game.Car().GetComponent<CustomCar_HumanController>();
		// At 30 km/h the reset request is ignored. At 3 km/h while paused it is only recorded in
		// microTrans.resetCar, and the recovery runs once Escape resumes, which also clears the
		// flag.
		Game.Do("drive 30");
		Game.Do("ask reset");
		Assert.False(microTrans.resetCar);
		Assert.False(controller.externalRecover);
		Game.Do("key Escape");
		Game.Do("drive 3");
		Game.Do("ask reset");
		Assert.True(microTrans.resetCar);
		Game.Do("key Escape");
		Assert.True(Game.Happened("log: car recovered (PlayerCar)"));
		Assert.True(controller.externalRecover);
		Assert.False(microTrans.resetCar);
	}

	[Fact]
	public void AnAvailableAdOpensTheRacePausedAndItsDismissalResumes()
	{
		Game.Race();
		// The ad callbacks are static and invoked directly. Receiving an ad marks one available,
		// and the next race start shows it and pauses. Presenting it clears availability, and
		// dismissing it resumes play.
		AdmobAdAgent.OnReceiveAdInterstitial();
		Assert.True(microTrans.adAvailable);
		Assert.True(Game.Happened("log: Ad loaded"));
		microTrans.nitro = 3;
		Scenes.Start(3);
		Host.Frame();
		Assert.True(Game.Happened("log: Attempting to show loaded ad"));
		Paused(true);
		Assert.NotNull(Game.Drawn("RESUME"));
		AdmobAdAgent.OnPresentScreenInterstitial();
		Assert.False(microTrans.adAvailable);
		Assert.True(Game.Happened("analytics hit: Event category=External Advertisement screen=AdShown"));
		AdmobAdAgent.OnDismissScreenInterstitial();
		Paused(false);
		Assert.True(Game.Happened("analytics hit: Event category=External Advertisement screen=AdDismissed"));
	}

	[Fact]
	public void WithNoNitroTheAdLeavesTheNitroPromptWhoseButtonsContinueOrUpgrade()
	{
		Game.Race();
		AdmobAdAgent.OnFailedToReceiveAdInterstitial("no fill");
		Assert.True(Game.Happened("log: Failed to load Ad"));
		Assert.False(microTrans.adAvailable);
		// adAvailable is forced on each run because the failed load left it false. After a replay
		// and a dismissal with no nitro, the paused prompt appears. The first run picks CONTINUE
		// so the loop can reach the prompt again, and the second picks UPGRADES.
		for (int run = 0; run < 2; run++)
		{
			microTrans.adAvailable = true;
			Game.Do("key Escape");
			Game.Click("REPLAY");
			AdmobAdAgent.OnDismissScreenInterstitial();
			Host.Frame();
			Paused(true);
			Assert.NotNull(Game.Drawn("You have no Nitro Boosts left."));
			Game.Click(run == 0 ? "CONTINUE" : "UPGRADES");
		}
		Assert.Equal("ShopMenu", Scenes.Names[Application.loadedLevel]);
		Assert.Equal(1f, Time.timeScale);
		// After UPGRADES the dismissal callback is left unset, so a later dismissal has no handler
		// to run.
		Assert.Null(AdmobAdAgent.OnDismissScreenInterstitial);
	}
}
