// Drives the example's scenes through the engine stand-in's frames, as a player would.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	/// <summary>Starts a scene on a fresh device whose PlayerPrefs hold only the lines given.</summary>
	public static void Start(string scene, params string[] prefs)
	{
		File.WriteAllLines("PlayerPrefs.txt", prefs);
		microTrans.nitro = 0;
		microTrans.unlimitedNitro = microTrans.unlockAll = microTrans.adAvailable = microTrans.disableAds = false;
		Language.SwitchLanguage(LanguageCode.English);
		Scenes.Start(System.Array.IndexOf(Scenes.Names, scene));
		Host.Frame();
	}

	public static Control Drawn(string text) { return Host.Drawn.FirstOrDefault(c => c.Text == text || c.Image == text); }

	/// <summary>Clicks the middle of the control drawn with that text or image, then draws the result.</summary>
	public static void Click(string text)
	{
		Rect r = Drawn(text).Rect;
		Host.Click(r.x + r.width / 2, r.y + r.height / 2);
		Host.Frames(2);
	}

	public static bool Happened(string e) { return Host.Events.Contains(e); }
	public static string Pref(string key) { return PlayerPrefs.GetString(key); }
}
