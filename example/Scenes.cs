// The scenes as the editor would have them: each scene's objects, the game's components on them and
// the values set in the inspector. Build order as the scripts' LoadLevel calls imply.
using System.Collections.Generic;
using RacingGameKit;
using RacingGameKit.RGKCar;
using UnityEngine;

public static class Scenes
{
	public static readonly string[] Names = { "MainMenu", "LevelSelect", "Languages", "TrackCanada", "TrackGermany", "TrackSpain",
		"TrackIndia", "TrackMalaysia", "TrackUAE", "ShopMenu", "BestTimes", "Results" };

	static readonly List<GameObject> roots = new List<GameObject>();

	/// <summary>Starts the engine on scene index, with the scenes below as its build.</summary>
	public static void Start(int index)
	{
		Host.Reset();
		Host.SceneNames = Names;
		Host.BuildScene = Build;
		Host.Load(index);
	}

	public static void Build(int index)
	{
		roots.Clear();
		switch (Names[index])
		{
			case "MainMenu": MainMenu(); break;
			case "LevelSelect": LevelSelect(); break;
			case "Languages": Languages(); break;
			case "BestTimes": BestTimes(); break;
			case "Results": Results(); break;
			case "ShopMenu": Host.Events.Add("ShopMenu is not in this code: the scene is empty"); break;
			default: Race(); break;
		}
		// Everything wakes once the editor's values are in place.
		foreach (GameObject root in roots) root.SetActive(true);
	}

	static GameObject Obj(string name, GameObject parent = null)
	{
		var o = new GameObject(name);
		if (parent == null)
		{
			o.SetActive(false);
			roots.Add(o);
		}
		else o.transform.parent = parent.transform;
		return o;
	}

	static AudioClip Click() { return new AudioClip { name = "click", length = 0.2f }; }
	static Texture2D Art(string name) { return new Texture2D { name = name, width = 64, height = 64 }; }

	/// <summary>A locator on a child object, placed from the top left of the 1280x760 layout.</summary>
	static T Loc<T>(GameObject parent, string name, float x, float y, float w, float h, string tagText = "", string text = "") where T : GUILocator, new()
	{
		T l = Obj(name, parent).AddComponent<T>();
		l.xOffset = x; l.yOffset = y; l.width = w; l.height = h;
		l.tagText = tagText;
		l.text = text;
		return l;
	}

	static GUILocator Loc(GameObject parent, string name, float x, float y, float w, float h, string tagText = "", string text = "")
	{
		return Loc<GUILocator>(parent, name, x, y, w, h, tagText, text);
	}

	static GUILocator Image(GameObject parent, string name, float x, float y, float w, float h)
	{
		GUILocator l = Loc(parent, name, x, y, w, h);
		l.style.normal.background = Art(name);
		return l;
	}

	static void MainMenu()
	{
		GameObject menu = Obj("Menu");
		GameObject start = Obj("StartButton", menu);
		start.AddComponent<AudioSource>();
		var startButton = start.AddComponent<GUIStartRaceButton>();
		startButton.buttonClip = Click();
		startButton.errorMessage = Loc(start, "ErrorMessage", 340, 200, 600, 200);
		startButton.messageButton = Loc(start, "MessageButton", 540, 420, 200, 80, "OK");
		startButton.loadingImage = Image(start, "LoadingImage", 0, 0, 1280, 760);
		GameObject more = Obj("MoreGames", menu);
		more.AddComponent<AudioSource>();
		more.AddComponent<GUIMoreGamesButton>().buttonClip = Click();
		GameObject quit = Obj("Quit", menu);
		quit.AddComponent<AudioSource>();
		quit.AddComponent<quitScript>().buttonClip = Click();
		var title = Loc<GUILabel>(menu, "Title", 0, 20, 640, 100, "", "Rally Racer");
		title.xAlign = GUILocator.xAlignmentType.MiddleRelative;
		title.xOffset = -0.5f;
		Loc<GUIButton>(menu, "Credits", 20, 660, 200, 80, "", "Credits");
		GameObject logo = Obj("Logo", menu);
		logo.AddComponent<GUITexture>().pixelInset = new Rect(32, 24, 256, 192);
		logo.AddComponent<GUIResize>();
	}

	static void LevelSelect()
	{
		GameObject o = Obj("LevelSelect");
		var m = o.AddComponent<Main2Menu>();
		m.buttonClip = Click();
		m.LevelSelBG = Image(o, "LevelSelBG", 0, 0, 1280, 760);
		m.LevelSelTitle = Loc(o, "LevelSelTitle", 440, 20, 400, 80);
		m.windowTitle = Loc(o, "WindowTitle", 440, 20, 400, 60, "LEVEL_SELECT");
		m.levelPanel = Image(o, "LevelPanel", 240, 100, 800, 540);
		string[] tracks = { "Canada", "Germany", "Spain", "India", "Malaysia", "UAE" };
		m.flags = new GUILocator[6];
		m.trackIcon = new GUILocator[6];
		for (int i = 0; i < 6; i++)
		{
			m.flags[i] = Image(o, "Flag " + tracks[i], 280, 130, 200, 120);
			m.trackIcon[i] = Image(o, "Track " + tracks[i], 540, 270, 200, 150);
		}
		m.upArrow = Loc(o, "UpArrow", 560, 120, 160, 70, "UP");
		m.downArrow = Loc(o, "DownArrow", 560, 540, 160, 70, "DOWN");
		m.raceNum = Loc(o, "RaceNum", 540, 200, 200, 60);
		m.timeText = Loc(o, "TimeText", 540, 430, 200, 60);
		m.startButton = Loc(o, "StartButton", 780, 300, 220, 90, "START");
		m.lockIcon = Image(o, "LockIcon", 780, 400, 220, 80);
		m.moreGames = Loc(o, "MoreGames", 40, 660, 260, 80, "MORE_GAMES");
		m.defaultAd = Image(o, "DefaultAd", 20, 300, 200, 200);
		m.upgradeButton = Loc(o, "UpgradeButton", 1060, 20, 200, 100, "UPGRADES");
		m.errorMessage = Loc(o, "ErrorMessage", 340, 220, 600, 200);
		m.messageButton = Loc(o, "MessageButton", 540, 440, 200, 80, "OK");
		m.nitroBoost = Image(o, "NitroBoost", 590, 110, 100, 100);
		m.loadingImage = Image(o, "LoadingImage", 0, 0, 1280, 760);
	}

	static void Languages()
	{
		GameObject o = Obj("Languages");
		var lang = o.AddComponent<LangGIU>();
		lang.mySkin = new GUISkin();
		lang.widthenum = 5;
		lang.start = 0;
		GameObject loading = Obj("LoadingScreen", o);
		Loc<GUILabel>(loading, "LoadingText", 0, 0, 1280, 760, "", "Loading...");
		loading.SetActive(false);
		lang.loadingScreen = loading;
	}

	static void BestTimes()
	{
		GameObject o = Obj("BestTimes");
		var r = o.AddComponent<RaceTimes>();
		r.buttonClip = Click();
		r.LevelSelBG = Image(o, "LevelSelBG", 0, 0, 1280, 760);
		r.levelSelTextX = Loc(o, "Record", 440, 20, 400, 80);
		r.buttonBack = Loc(o, "Back", 20, 660, 200, 80, "BACK");
		r.CanadaTime = Loc(o, "CanadaTime", 440, 120, 400, 70);
		r.GermanyTime = Loc(o, "GermanyTime", 440, 200, 400, 70);
		r.SpainTime = Loc(o, "SpainTime", 440, 280, 400, 70);
		r.IndiaTime = Loc(o, "IndiaTime", 440, 360, 400, 70);
		r.MalaysiaTime = Loc(o, "MalaysiaTime", 440, 440, 400, 70);
		r.UAETime = Loc(o, "UAETime", 440, 520, 400, 70);
	}

	static void Results()
	{
		GameObject o = Obj("Results");
		GUILocator menu = Loc(o, "MenuButton", 0, 0, 0, 0, "MENU");
		menu.controlRect = new Rect(40, 600, 300, 100);
		o.AddComponent<ResultsGUI>().menuButton = menu;
		Obj("SiteButton", o).AddComponent<GUIAddSiteButton>().buttonClip = Click();
		Loc<GUIAddToSiteButton>(o, "AddToSite", 800, 400, 400, 100, "", "Add to your site");
	}

	static void Race()
	{
	}
}
