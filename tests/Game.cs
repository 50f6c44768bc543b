// Drives the example's scenes through the engine stand-in's frames, as a player would.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	/// <summary>Starts a scene on a fresh device whose PlayerPrefs hold only the "key TAB value" lines given.</summary>
	public static void Start(string scene, params string[] prefs) { Start(scene, 0, prefs); }

	/// <summary>The same, with the nitro a menu before it would have loaded.</summary>
	public static void Start(string scene, int nitro, params string[] prefs)
	{
		File.WriteAllLines("PlayerPrefs.txt", prefs);
		microTrans.nitro = nitro;
		microTrans.unlimitedNitro = microTrans.unlockAll = microTrans.adAvailable = microTrans.disableAds = false;
		Language.SwitchLanguage(LanguageCode.English);
		AdmobAdAgent.OnAdShown = AdmobAdAgent.OnPresentScreenInterstitial = AdmobAdAgent.OnDismissScreenInterstitial = AdmobAdAgent.OnReceiveAdInterstitial = null;
		AdmobAdAgent.OnFailedToReceiveAdInterstitial = null;
		iasObject.ias = new iasObject();
		Scenes.Start(System.Array.IndexOf(Scenes.Names, scene));
		Host.Frame();
	}

	/// <summary>Starts a race and plays its opening sweep through to the start.</summary>
	public static void Race(string track = "TrackCanada")
	{
		Start(track, "firstTime\t1");
		Host.Frames(125);
	}

	public static Control Drawn(string text) { return Host.Drawn.FirstOrDefault(c => c.Text == text || c.Image == text); }
	public static T Get<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }
	public static GameObject Car() { return GameObject.FindGameObjectWithTag("Player"); }

	/// <summary>An example command, as typed: its input frame and one more are run.</summary>
	public static void Do(string command) { Program.Command(command); }

	/// <summary>Clicks the middle of the control drawn with that text or image, then draws the result.</summary>
	public static void Click(string text)
	{
		Rect r = Drawn(text).Rect;
		Host.Events.Clear();
		Do("click " + (r.x + r.width / 2) + " " + (r.y + r.height / 2));
	}

	public static bool Happened(string e) { return Host.Events.Contains(e); }
	public static string Pref(string key) { return PlayerPrefs.GetString(key); }
}
