// The scenes as the editor would have them: each scene's objects, the game's components on them and
// the values set in the inspector. Build order as the scripts' LoadLevel calls imply.
using System.Collections.Generic;
using RacingGameKit;
using RacingGameKit.RGKCar;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// A scene's build index is its position in this array. Build matches on the name, not the
	/// index. The six Track entries at 3 to 8 are in the same order as the track names in
	/// LevelSelect.
	/// </summary>
	public static readonly string[] Names = { "MainMenu", "LevelSelect", "Languages", "TrackCanada", "TrackGermany", "TrackSpain",
		"TrackIndia", "TrackMalaysia", "TrackUAE", "ShopMenu", "BestTimes", "Results" };

	/// <summary>
	/// Holds the parentless objects of the scene being built. Obj adds them here inactive, and
	/// Build sets them active in the order they were made.
	/// </summary>
	static readonly List<GameObject> roots = new List<GameObject>();

	/// <summary>Starts the engine on scene index, with the scenes below as its build.</summary>
	public static void Start(int index)
	{
		Host.Reset();
		Host.SceneNames = Names;
		// Build is handed over as the host's scene builder, so the host can call it with whatever
		// index it loads later.
		Host.BuildScene = Build;
		Host.Load(index);
	}

	public static void Build(int index)
	{
		// Cleared first, so the roots of the previous scene are not set active again when this one
		// is built.
		roots.Clear();
		switch (Names[index])
		{
			case "MainMenu": MainMenu(); break;
			case "LevelSelect": LevelSelect(); break;
			case "Languages": Languages(); break;
			case "BestTimes": BestTimes(); break;
			case "Results": Results(); break;
			// No objects are made here, so roots stays empty and the activation loop does nothing.
			// The event explains the blank frame that Program prints.
			case "ShopMenu": Host.Events.Add("ShopMenu is not in this code: the scene is empty"); break;
			// Every name not matched above, which leaves the six Track scenes, gets the same race
			// layout.
			default: Race(); break;
		}
		// Everything wakes once the editor's values are in place.
		foreach (GameObject root in roots) root.SetActive(true);
	}

	static GameObject Obj(string name, GameObject parent = null)
	{
		var o = new GameObject(name);
		// Only roots are made inactive and recorded. A child is left as it is, so Build never sets
		// a child active, and a child switched off here, such as LoadingScreen or PauseMenu, stays
		// off.
		if (parent == null)
		{
			o.SetActive(false);
			roots.Add(o);
		}
		else o.transform.parent = parent.transform;
		return o;
	}

	/// <summary>
	/// Makes a new clip on each call, 0.2 seconds long and named click, which is the name the sound
	/// events report.
	/// </summary>
	static AudioClip Click() { return new AudioClip { name = "click", length = 0.2f }; }
	/// <summary>
	/// A 64 by 64 texture that carries only the name it is given.
	/// </summary>
	static Texture2D Art(string name) { return new Texture2D { name = name, width = 64, height = 64 }; }

	/// <summary>A locator on a child object, placed from the top left of the 1280x760 layout.</summary>
	static T Loc<T>(GameObject parent, string name, float x, float y, float w, float h, string tagText = "", string text = "") where T : GUILocator, new()
	{
		// The locator gets its own child of parent, named name. tagText and text default to empty
		// strings, not null.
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
		// The image is the locator's normal background, a texture named after the locator.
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
		startButton.errorMessage = Loc(start, "ErrorMessage", -0.5f, 200, 600, 200);
		startButton.errorMessage.xAlign = GUILocator.xAlignmentType.MiddleRelative;
		startButton.messageButton = Loc(start, "MessageButton", -0.5f, 420, 200, 80, "OK");
		startButton.messageButton.xAlign = GUILocator.xAlignmentType.MiddleRelative;
		startButton.loadingImage = Image(start, "LoadingImage", 0, 0, 1280, 760);
		GameObject more = Obj("MoreGames", menu);
		more.AddComponent<AudioSource>();
		more.AddComponent<GUIMoreGamesButton>().buttonClip = Click();
		GameObject quit = Obj("Quit", menu);
		quit.AddComponent<AudioSource>();
		quit.AddComponent<quitScript>().buttonClip = Click();
		// Loc places the title at x 0. The next two lines switch it to MiddleRelative alignment
		// with an x offset of -0.5, the same pairing the error message and message button use.
		var title = Loc<GUILabel>(menu, "Title", 0, 20, 640, 100, "", "Rally Racer");
		title.xAlign = GUILocator.xAlignmentType.MiddleRelative;
		title.xOffset = -0.5f;
		Loc<GUIButton>(menu, "Credits", 20, 660, 200, 80, "", "Credits");
		GameObject logo = Obj("Logo", menu);
		// Program prints the Logo's pixelInset after each frame, so whatever GUIResize does to
		// this 32, 24, 256, 192 rectangle shows up there.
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
		// The names are in the same order as the Track scenes in Names, so tracks[i] is the scene
		// at build index i + 3. For example, i = 0 is Canada at index 3.
		string[] tracks = { "Canada", "Germany", "Spain", "India", "Malaysia", "UAE" };
		m.flags = new GUILocator[6];
		m.trackIcon = new GUILocator[6];
		// Every flag gets one rectangle and every track icon gets another, so the six of each lie
		// on top of one another.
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
		// Switched off before Build's activation pass. That pass reaches only roots, so this child
		// stays inactive.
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
		// The offsets and size passed to Loc are all zero. The rectangle, 300 by 100 at 40, 600,
		// is given through controlRect instead.
		menu.controlRect = new Rect(40, 600, 300, 100);
		o.AddComponent<ResultsGUI>().menuButton = menu;
		// The site button sits on a plain child made by Obj, with its text set directly rather
		// than through Loc.
		var site = Obj("SiteButton", o).AddComponent<GUIAddSiteButton>();
		site.buttonClip = Click();
		site.text = "Visit our site";
		Loc<GUIAddToSiteButton>(o, "AddToSite", 800, 400, 400, 100, "", "Add to your site");
	}

	static void Race()
	{
		// Made as the first root, so it is set active before the cars. Each Racer_Register looks
		// it up by the name _RaceManager in Awake to join RegisteredRacers. Program's print and
		// lap command also find it by that name.
		GameObject manager = Obj("_RaceManager");
		var race = manager.AddComponent<Race_Manager>();
		// With 3 laps, the manager's finish trigger raises the lap on the first two crossings and
		// ends the race on the third.
		race.RaceLaps = 3;
		// This collider is the finish line. Program's lap command sends OnTriggerEnter to this
		// object with the car's collider.
		manager.AddComponent<Collider>();

		GameObject car = Obj("PlayerCar");
		// Program finds the car by the Player tag, and the finish trigger ignores any collider
		// without this tag.
		car.tag = "Player";
		car.transform.position = new Vector3(250, 0, 100);
		car.AddComponent<Rigidbody>();
		car.AddComponent<Collider>();
		car.AddComponent<RGKCar_Engine>();
		car.AddComponent<CustomCar_HumanController>();
		// IsPlayer lets Race_Manager.Start pick this car and aim the race camera at its
		// _CameraTarget child.
		car.AddComponent<Racer_Register>().IsPlayer = true;
		car.AddComponent<CheckCarOnSand>();
		car.AddComponent<crashScript>().crashHighSpeedSound = new AudioClip { name = "crash", length = 1.5f };
		car.AddComponent<SpeedometerUI>();
		car.AddComponent<SpeedometerUIVehicleConnector>();
		// PrintRace finds this child by the name BlobShadow.
		Obj("BlobShadow", car).AddComponent<BlobShadowController>();
		GameObject target = Obj("_CameraTarget", car);
		// Set in world space, one unit above the car at 250, 0, 100.
		target.transform.position = new Vector3(250, 1, 100);
		GameObject views = Obj("_CameraLocations", car);
		// View adds each offset to the car's position, so Hood sits at 250, 1.2, 100.5. Only Back
		// is marked as the back camera.
		View(views, "Hood", new Vector3(0, 1.2f, 0.5f), 70, false);
		View(views, "Back", new Vector3(0, 1.5f, -1), 60, true);
		View(views, "Bumper", new Vector3(0, 0.5f, 2), 80, false);

		string[] rivals = { "RivalCar1", "RivalCar2" };
		for (int i = 0; i < rivals.Length; i++)
		{
			GameObject rival = Obj(rivals[i]);
			// i = 0 puts RivalCar1 at 246, 0, 110 and i = 1 puts RivalCar2 at 254, 0, 110, both 10
			// further along z than the player.
			rival.transform.position = new Vector3(246 + 8 * i, 0, 110);
			rival.AddComponent<Rigidbody>();
			rival.AddComponent<Collider>();
			rival.AddComponent<RGKCar_Engine>();
			rival.AddComponent<Racer_Register>().RacerDistance = 10;
			// Only RivalCar1 gets a crash controller, and it is the rival that Program's hit
			// command collides with.
			if (i == 0) rival.AddComponent<CrashControllerCSharp>().crashHighSpeedSound = new AudioClip { name = "crash high speed", length = 1.2f };
		}

		GameObject camera = Obj("_GameCamera");
		camera.AddComponent<Camera>();
		var jerk = camera.AddComponent<CameraJerk>();
		jerk.DynamicFOVSettings.ActionFovEffectCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		// The four poses are named for seconds 3 to 0, the values Race_Manager counts down through
		// CurrentCount. The angle falls 90, 45, 20, 0, and the camera ends 3 high and 9 back.
		jerk.CamAnimations.Second3 = Pose(90, 2, 7);
		jerk.CamAnimations.Second2 = Pose(45, 3, 8);
		jerk.CamAnimations.Second1 = Pose(20, 3, 9);
		jerk.CamAnimations.Second0 = Pose(0, 3, 9);
		jerk.endCam = camera.AddComponent<EndCam>();
		jerk.endCam.enabled = false;
		// Race_Manager.Start fetches its IRGKCamera component from this object.
		race.RaceCamera = camera;

		GameObject mapCamera = Obj("_MinimapCamera");
		// StartRace adds the rivals through Minimap.Instance, but only when that is not null.
		mapCamera.AddComponent<Camera>().enabled = false;
		var map = mapCamera.AddComponent<Minimap>();
		map.player = car.transform;
		map.miniMap.normal.background = Art("MinimapTrack");
		map.playerIcon.normal.background = Art("PlayerIcon");
		map.enemyIcon.normal.background = Art("EnemyIcon");

		GameObject intro = Obj("_IntroCamera");
		var anim = intro.AddComponent<StartUpCamAnim>();
		anim.StartUpCam = intro.AddComponent<Camera>();
		anim.RaceCam = jerk;
		// StartPos and EndPos are roots of their own, so their world positions 230, 20, 160 and
		// 250, 4, 88 are set directly.
		anim.StartPos = Obj("StartPos").transform;
		anim.StartPos.position = new Vector3(230, 20, 160);
		anim.EndPos = Obj("EndPos").transform;
		anim.EndPos.position = new Vector3(250, 4, 88);
		anim._RaceManager = race;

		GameObject ui = Obj("UI");
		GameObject lapUI = Obj("LapUI", ui);
		var info = lapUI.AddComponent<UpdateRaceInfoGui>();
		info._RaceManager = race;
		info.guiLap = Loc<GUILabel>(lapUI, "Lap", 20, 20, 200, 40);
		info.guiPos = Loc<GUILabel>(lapUI, "Pos", 20, 60, 200, 40);
		info.guiLaptime = Loc<GUILabel>(lapUI, "LapTime", 1060, 20, 200, 40);
		info.guiTotalTime = Loc<GUILabel>(lapUI, "TotalTime", 1060, 60, 200, 40);
		info.guiFogLogo = Loc<GUILabel>(lapUI, "FogLogo", 20, 700, 120, 40, "", "FOG");
		GameObject hud = Obj("InGameGUI", ui);
		var game = hud.AddComponent<InGameGUI>();
		game.buttonClip = Click();
		game.RaceUI = lapUI;
		game.PauseMenu = Obj("PauseMenu", hud);
		Loc<GUILabel>(game.PauseMenu, "PausedTitle", 440, 40, 400, 60, "", "PAUSED");
		// Hidden before activation, like LoadingScreen, and held by InGameGUI as PauseMenu.
		game.PauseMenu.SetActive(false);
		// The sound-off and sound-on buttons share one rectangle.
		game.soundsOffButton = Loc(hud, "SoundsOff", 1160, 120, 100, 60, "SOUND_OFF");
		game.soundsOnButton = Loc(hud, "SoundsOn", 1160, 120, 100, 60, "SOUND_ON");
		game.BK = Image(hud, "BK", 240, 100, 800, 560);
		game.BK2 = Loc(hud, "BK2", 340, 150, 600, 200, "NITRO_OUT");
		game.resume = Loc(hud, "Resume", 540, 140, 200, 80, "RESUME");
		game.replay = Loc(hud, "Replay", 540, 240, 200, 80, "REPLAY");
		game.quit = Loc(hud, "Quit", 540, 340, 200, 80, "QUIT");
		game.moreGames = Loc(hud, "MoreGames", 540, 440, 200, 80, "MORE_GAMES");
		game.defaultAd = Image(hud, "DefaultAd", 280, 200, 200, 200);
		game.continueUpgrade = Loc(hud, "Continue", 440, 400, 180, 80, "CONTINUE");
		game.upgradeButton = Loc(hud, "Upgrade", 660, 400, 180, 80, "UPGRADES");
		game.helpButton = Loc(hud, "Help", 1160, 200, 100, 60, "HELP");
		game.helpLabel = Loc(hud, "HelpLabel", 240, 100, 800, 400, "HELP_TEXT");
		game.helpBackButton = Loc(hud, "HelpBack", 540, 540, 200, 80, "BACK");

		GameObject sprite = Obj("Billboard");
		sprite.transform.position = new Vector3(260, 3, 140);
		sprite.AddComponent<Renderer>();
		sprite.AddComponent<billboard>();
		var frames = sprite.AddComponent<SpriteAnimationAuto>();
		// startFrame 0 to endFrame 7 spans eight frames, equal to _uvTieX times _uvTieY, which is
		// 4 by 2. PrintRace shows the renderer's _MainTex offset.
		frames._uvTieX = 4;
		frames._uvTieY = 2;
		frames.startFrame = 0;
		frames.endFrame = 7;
		frames._fps = 10;
	}

	static void View(GameObject views, string name, Vector3 offset, float fov, bool back)
	{
		GameObject view = Obj(name, views);
		// views must be a child of the car, because the offset is added to its parent's position.
		view.transform.position = views.transform.parent.position + offset;
		var helper = view.AddComponent<RGK_CameraPositionHelper>();
		helper.FieldOfValue = fov;
		helper.BackCamera = back;
	}

	static CameraJerk.StarUpCameraAnimationValues Pose(float angle, float height, float distance)
	{
		return new CameraJerk.StarUpCameraAnimationValues { CameraAngle = angle, CameraHeight = height, CameraDistance = distance };
	}
}
