/*
 * Runs the in-race overlay: sound toggle, pause menu, help screen, a nitro upgrade prompt, and the
 * interstitial and in-house ads around them. Other scripts talk to it through static microTrans
 * flags such as pauseGame, resetCar, changeView and adAvailable, which Update and OnGUI poll and
 * clear. Awake subscribes to static AdmobAdAgent events, and the menu buttons that load another
 * level unsubscribe first. PauseGame saves Time.timeScale and sets it to 0, and UnPauseGame
 * restores the saved value. OnGUI draws the help screen, the paused screens or the in-race
 * controls, checked in that order.
 */
using UnityEngine;
using RacingGameKit;
using RacingGameKit.AI;

public class InGameGUI : MonoBehaviour {

	public GameObject RaceUI;
	/// <summary>
	/// Set in Start, not Awake, so it stays null until this component's Start has run.
	/// </summary>
	public static InGameGUI Instance = null;
	
	// GUILocator **************

	public GUILocator playButton;
	public GUILabel pauseButton;
	public GUILocator soundsOffButton;
	public GUILocator soundsOnButton;
	private bool isPlayPressed = false;
	private bool isCameraPressed;
	private bool isResetClicked;
	protected Rect scaleRect;
	
	// ***************
	
	public GameObject PauseMenu;
	public GUILocator resume;
	public Texture pauseTitle;
	public GUILocator replay;
	public GUILocator moreGames;
	public GUILocator quit;
	private float savedTimeScale;
	
	private int fingerIDSound;
	private int fingerIDSoundOff;
	private int fingerIDPause;
	private int fingerIDCamera;
	
	[HideInInspector]
	public bool ispaused = false;
	/// <summary>
	/// True while sound is on: the mute button is drawn, and clicking it sets this to false.
	/// </summary>
	private bool isSoundsOff = true;
	private bool letGoofSound =true;
	private bool letGoofSoundOff =true;
	private bool letGoofCamera;
	[HideInInspector]
	public bool isHelpMenuOn =false;
	public static bool cameraChanged;
	
			// ********************
		private  GameObject lapui;
		
		private bool soundOff = true;
		
		public AudioClip buttonClip;
		private AudioSource butAudio;
		
		private RacingGameKit.Race_Manager RaceManager;
		private RacingGameKit.Racer_Register RaceRegister;
		
		private bool _raceFinished = false;
		private float _sinceLastAd;
		
		private bool advertPause;
		
		private bool drawNitroMessage = false;
		
		//****Defaults*****
		public GUILocator helpButton;
		public GUILocator helpLabel;
		public GUILocator helpBackButton;
		public GUILabel resetC;
		public GUILocator defaultAd;
		public GUILocator BK;
		public GUILocator BK2;
		public GUILocator continueUpgrade;
		public GUILocator upgradeButton;

void Awake(){
		
		// Adds a new AudioSource that plays the button clicks.
		butAudio = gameObject.AddComponent<AudioSource>();
	butAudio.loop = false;
	butAudio.playOnAwake = false;
	butAudio.Stop();
	
	
	// Attaches handlers to static AdmobAdAgent events; removeEvents undoes this.
	addEvents();
	}

	// Use this for initialization
	
	
	
	void Start () {
		Instance = this;
		
		isPlayPressed = true;
		
		
		// Requires a child named LapUI under the parent; UnPauseGame reactivates it after each
		// pause.
		lapui = gameObject.transform.parent.FindChild("LapUI").gameObject;
		scaleRect = resizeGUI(new Rect(1,1,1,1));
		// Resets the shared flags for the new race. changeView true means no camera change is
		// pending.
		microTrans.adReady = false;
		microTrans.raceFinished = false;
		microTrans.pauseGame = false;
		microTrans.resetCar = false;
		microTrans.changeView = true;
		 
		
     	//--
		GameObject gameManager = GameObject.Find ("_RaceManager");

		// Requires a GameObject named _RaceManager carrying a Race_Manager; Update reads
		// IsRaceFinished from it every frame.
		RaceManager = (Race_Manager) gameManager.GetComponent( typeof (Race_Manager) );
		 
		 	RaceRegister = (RacingGameKit.Racer_Register) (transform.GetComponent( typeof(RacingGameKit.Racer_Register)));
		
		//---
		if(microTrans.adAvailable == true){
			
			 if (microTrans.disableAds == false){
			
			Debug.Log("Attempting to show loaded ad");
			
			AdmobAd.Instance().ShowInterstitialAd();
			PauseGame();
			microTrans.pauseGame = true;
			if(microTrans.nitro <= 0){
			drawNitroMessage = true;
			}
			
			}
		
		
		}
		
		// Starts fetching a large in-house ad; OnGUIPauseMenu shows it once LoadedAdTexture is
		// non-null.
		if(iasObject.ias != null)
		{
			StartCoroutine(iasObject.ias.GetAdvert(FOG2.Enums.AdSize.large));
		}
		
}
	//Play Button Sound
	
	private bool PlaySound( bool val )
	{
		if( val )
		{
			butAudio.PlayOneShot(buttonClip,1f);
		}
		return val;
	}
	
	
	/// <summary>
	/// A unit rect gives the device scale factors, WidthPixels/1280 and HeightPixels/760.
	/// </summary>
	private Rect resizeGUI(Rect _rect){
		float rectWidthRatio = _rect.width/1280;
		float scaleWidth = rectWidthRatio * DisplayMetricsAndroid.WidthPixels;
		
		float rectHeightRatio = _rect.height/760;
		float scaleHeight = rectHeightRatio * DisplayMetricsAndroid.HeightPixels;
				
		float rectStartXratio = _rect.x /1280;
		float scaleStartX = rectStartXratio * DisplayMetricsAndroid.WidthPixels;
		float rectStartYratio = _rect.y /760;
		float scaleStartY = rectStartYratio * DisplayMetricsAndroid.HeightPixels;
		
		Rect tempRect = new Rect(scaleStartX,scaleStartY,scaleWidth,scaleHeight);
		
		return tempRect;
	}
	// Update is called once per frame
	void Update () {
	
	// While the nitro prompt is up, the pause flags are forced on every frame so nothing else
	// resumes play.
	if(drawNitroMessage){ microTrans.pauseGame = true; ispaused = true;}
		
		
		// A reset is handled only while playing. The request is cleared even when the car is too
		// fast, so a request at 5 km/h or more is dropped rather than retried.
		if(microTrans.resetCar == true && ispaused == false && drawNitroMessage == false){
		
			// Needs a GameObject tagged Player that carries a CustomCar_HumanController.
			CustomCar_HumanController humanController =  GameObject.FindGameObjectWithTag("Player").GetComponent("CustomCar_HumanController") as CustomCar_HumanController;
			
			
			if(humanController.CarEngine.SpeedAsKM < 5){

			humanController.RecoverCar();
			
			humanController.externalRecover = true;
			
			}
			
			microTrans.resetCar = false;
		}
		
		// Finish the race.
		
		if(!ispaused && RaceManager.IsRaceFinished && !_raceFinished)
   		{
		// _raceFinished latches, so this runs once per race. Because _sinceLastAd starts at 0, a
		// finish at 95 s stores 95.
		_raceFinished = true;
		
		_sinceLastAd = Time.time - _sinceLastAd;
		}
		
		// Pausing and resuming the game
		
		if(isHelpMenuOn)
		{
		}
		else
		{
		
		// Escape, which is also the Android back key, toggles pause; it is ignored while the help
		// screen is up.
		if(Input.GetKeyUp (KeyCode.Escape))
		{
			if (ispaused)
			{
				UnPauseGame();
			}
			else
			{
				PauseGame();
			}
		}
		}
		
	}
	
	/// <summary>
	/// Handles both the shown and present-screen events. It records an analytics event, starts
	/// loading the next interstitial, and marks no ad available until adLoaded fires.
	/// </summary>
	void adShown(){
		//Ad Shown on Screen
		
		Debug.Log("Ad shown on screen");
		Analytics.gua.beginHit(GoogleUniversalAnalytics.HitType.Event);
	 	Analytics.gua.addEventCategory("External Advertisement");
		Analytics.gua.addScreenName("AdShown");
		Analytics.gua.addSessionControl(false);
		Analytics.gua.sendHit();
		
		AdmobAd.Instance().LoadInterstitialAd(true);
		Debug.Log("Attempting to load next ad");
		
		microTrans.adAvailable = false;
	}
	
	/// <summary>
	/// Resumes only if the game is still paused and the nitro prompt is not showing; with the
	/// prompt up, the player must answer it first.
	/// </summary>
	void dismissAd(){
	//Ad Dismissed from screen
	
	if(ispaused == true && drawNitroMessage == false) {UnPauseGame();}
	
	Debug.Log("Ad dismissed");
	Analytics.gua.beginHit(GoogleUniversalAnalytics.HitType.Event);
	 	Analytics.gua.addEventCategory("External Advertisement");
		Analytics.gua.addScreenName("AdDismissed");
		Analytics.gua.addSessionControl(false);
		Analytics.gua.sendHit();
	}
	void OnExit(){
	
	}
	
	/// <summary>
	/// Mirrors addEvents. It is called before each level load from this GUI, so the static events
	/// stop calling into this object after the scene changes.
	/// </summary>
	private void removeEvents(){
		AdmobAdAgent.OnAdShown -= adShown;
AdmobAdAgent.OnPresentScreenInterstitial -= adShown;
AdmobAdAgent.OnDismissScreenInterstitial -= dismissAd;
AdmobAdAgent.OnFailedToReceiveAdInterstitial -= adFailed;
AdmobAdAgent.OnReceiveAdInterstitial -= adLoaded;
	}
	private void addEvents(){
		AdmobAdAgent.OnAdShown += adShown;
AdmobAdAgent.OnPresentScreenInterstitial += adShown;
AdmobAdAgent.OnDismissScreenInterstitial += dismissAd;
AdmobAdAgent.OnFailedToReceiveAdInterstitial += adFailed;
AdmobAdAgent.OnReceiveAdInterstitial += adLoaded;
	}
	
	private void adLoaded(){
	microTrans.adAvailable = true;
	Debug.Log("Ad loaded");
	}
	/// <summary>
	/// A failed load immediately requests another one.
	/// </summary>
	private void adFailed(string err){
	microTrans.adAvailable = false;
	AdmobAd.Instance().LoadInterstitialAd(true);
	Debug.Log("Failed to load Ad");
	}
	/// <summary>
	/// Nitro prompt: two background layers, then a Continue button that resumes play and an Upgrade
	/// button that leaves the race.
	/// </summary>
	private void OnGUIDrawNitro(){
		
	BK.UpdateRect();
	GUI.Label(BK.controlRect, BK.text, BK.style);
	BK2.UpdateRect();
	GUI.Label(BK2.controlRect, BK2.text, BK2.style);
	continueUpgrade.UpdateRect();  
     if( PlaySound(GUI.Button(continueUpgrade.controlRect, continueUpgrade.text, continueUpgrade.style) ) )
		{
	 		drawNitroMessage = false;
	 		UnPauseGame();
		}
	this.upgradeButton.UpdateRect();
	if(PlaySound(GUI.Button(this.upgradeButton.controlRect, this.upgradeButton.text, this.upgradeButton.style)))
	{
		// Events are removed and time is restored before LoadLevel. Time.timeScale carries over
		// into the next scene, so loading while it is 0 would start that scene frozen.
		removeEvents();
		UnPauseGame();
		Application.LoadLevel(9);
	}
	}
	
	/// <summary>
	/// Drawn on every GUI pass while paused; each button acts only on the pass where GUI.Button
	/// returns true.
	/// </summary>
	private void OnGUIPauseMenu()
	{
		BK.UpdateRect();
		GUI.Label(BK.controlRect, BK.text, BK.style);
		
		resume.UpdateRect();
        if (PlaySound(GUI.Button(resume.controlRect, resume.text, resume.style)))
        {
			UnPauseGame();
        }
		
		
		
        moreGames.UpdateRect();
        if (PlaySound(GUI.Button(moreGames.controlRect, moreGames.text, moreGames.style)))
        {
			FOG.API.GoToExternalURL("https://play.google.com/store/apps/developer?id=EXAMPLE.STUDIO");
			Analytics.gua.beginHit(GoogleUniversalAnalytics.HitType.Event);
	 			Analytics.gua.addEventCategory("More Games");
				Analytics.gua.addScreenName("ButtonClicked");
				Analytics.gua.addSessionControl(false);
				Analytics.gua.sendHit();
        }
		
		replay.UpdateRect();
        if (PlaySound(GUI.Button(replay.controlRect, replay.text, replay.style)))
        {
			
			// Time and audio are restored and nitro is saved before the reload. The unlimited
			// refill to 6 changes only the in-memory value, after the save.
			removeEvents();
            Time.timeScale = savedTimeScale;
        	AudioListener.pause = false;
			AudioListener.volume = 1;
		 	Application.LoadLevel(Application.loadedLevel);
			
			PlayerPrefs.SetInt("nitro",microTrans.nitro);
			
			if(microTrans.unlimitedNitro){ microTrans.nitro = 6;}
				
				UnPauseGame();
        }
		
		quit.UpdateRect();
        // Quit unsubscribes and unpauses before loading the scene at index 0.
        if (PlaySound(GUI.Button(quit.controlRect, quit.text, quit.style)))
        {
			removeEvents();
            Time.timeScale = 1.0f;
        	
			UnPauseGame();
			
			Application.LoadLevel(0);
			
			
        }
		
		// Saves the nitro count on every pass while the pause menu is drawn.
		PlayerPrefs.SetInt("nitro",microTrans.nitro);
		// Shows the loaded in-house ad at its texture's own size, otherwise the default ad.
		// Clicking the in-house ad opens its Description as a URL.
		if(iasObject.ias != null && iasObject.ias.LoadedAdTexture != null)
		{
			if(GUI.Button(new Rect(180,200,iasObject.ias.LoadedAdTexture.width, iasObject.ias.LoadedAdTexture.height), iasObject.ias.LoadedAdTexture))
			{
				FOG.API.GoToExternalURL(iasObject.ias.LoadedAdInfo.Description);
				Analytics.gua.beginHit(GoogleUniversalAnalytics.HitType.Event);
	 			Analytics.gua.addEventCategory("Internal Advertisement");
				Analytics.gua.addScreenName("AdClicked");
				Analytics.gua.addSessionControl(false);
				Analytics.gua.sendHit();
			}
		}
		else
		{
			defaultAd.UpdateRect();
			if(GUI.Button(defaultAd.controlRect, defaultAd.text, defaultAd.style))
			{
				FOG.API.GoToExternalURL("https://play.google.com/store/apps/developer?id=Example+Studio+Ltd");
				Analytics.gua.beginHit(GoogleUniversalAnalytics.HitType.Event);
	 			Analytics.gua.addEventCategory("More Games");
				Analytics.gua.addScreenName("ButtonClicked");
				Analytics.gua.addSessionControl(false);
				Analytics.gua.sendHit();
			}
		}
	}
	
	private void PauseGame()
	{
		Analytics.gua.sendAppScreenHit("Pause Screen");
		// The current scale must be saved before it is zeroed. A second call without UnPauseGame
		// in between would save 0 and leave play stopped after resuming.
		savedTimeScale = Time.timeScale;
		Time.timeScale = 0;
		AudioListener.pause = true;
		ispaused = true;
		
		this.PauseMenu.SetActiveRecursively(true);
		PlayerPrefs.SetInt("nitro",microTrans.nitro);
	}
	
	private void UnPauseGame()
	{	
		Analytics.gua.sendAppScreenHit("Main Game");
		// Restores the value PauseGame saved, not a fixed 1.
		Time.timeScale = savedTimeScale;
        AudioListener.pause = false;
		ispaused= false;
		// Clears the external pause request, so the next OnGUI pass doesn't pause again.
		microTrans.pauseGame = false;
		
		this.PauseMenu.SetActiveRecursively(false);
		
		lapui.SetActiveRecursively(true);
		
		// Fetches a new in-house ad for the next pause, as Start does.
		if(iasObject.ias != null)
			StartCoroutine(iasObject.ias.GetAdvert(FOG2.Enums.AdSize.large));
	}
	
	//GUI
	void OnGUI() {
	
		// Maps the 1280x760 layout to the screen; for example, 1920x1080 scales by 1.5 and about
		// 1.42.
		Vector3 position = new Vector3(0.0f, 0.0f, 0);
    Quaternion angle = Quaternion.Euler(0, 0, 0);
    
    Vector3 scale = new Vector3(Screen.width/1280f, Screen.height/760f, 1.0f);
        Matrix4x4 matrix = Matrix4x4.TRS(position, angle, scale);
    
    GUI.matrix = matrix;
	
	// Read once so that one value is used for this whole pass.
	bool pauseRequested = microTrans.pauseGame;
			
	if(isHelpMenuOn)
	{
		// The Back button restores the saved time scale directly instead of going through
		// UnPauseGame.
		helpLabel.UpdateRect();
		GUI.Label( helpLabel.controlRect, helpLabel.text, helpLabel.style);
		helpBackButton.UpdateRect();
		if(GUI.Button(helpBackButton.controlRect, helpBackButton.text, helpBackButton.style))
		{
			isHelpMenuOn = false;
			Time.timeScale = savedTimeScale;
			AudioListener.pause = false;
			RaceUI.SetActiveRecursively(true);
		}
	}
	else if (ispaused == true)
	{
		// The nitro prompt replaces the pause menu while drawNitroMessage is set.
		if(drawNitroMessage == true) {OnGUIDrawNitro();}else OnGUIPauseMenu();
	}
	else
	{
		
		if (isPlayPressed == true )
		{
			// Honours a pause requested by another script through microTrans.pauseGame;
			// UnPauseGame clears that request.
			if(pauseRequested == true){
		
				PauseGame();
			
			}
			
		}
		
		if (isSoundsOff == true)
		{
			soundsOffButton.UpdateRect();
			

        	if (GUI.Button(soundsOffButton.controlRect, soundsOffButton.text,soundsOffButton.style))
			{
				isSoundsOff = false;
				AudioListener.volume = 0;
				// Uses the component's own AudioSource, which plays the button clicks.
				audio.volume = 0;
			}
		}
		else
		{
			soundsOnButton.UpdateRect();
        	if (GUI.Button(soundsOnButton.controlRect, soundsOnButton.text, soundsOnButton.style))
			{
				isSoundsOff = true;
				AudioListener.volume = 1;
				audio.volume = 1;
			}
		}
		
		// A changeView request (false) sets cameraChanged for one change and is then cleared.
		if (microTrans.changeView == false) {
			// OnGUI runs once per GUI event, often several times a frame, so cameraChanged stays
			// true only until the next OnGUI call.
			cameraChanged = true;
			microTrans.changeView = true;
		}else{
			cameraChanged = false;
		}
		}
		
}

}
