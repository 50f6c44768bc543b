/*
 * Main-menu start button. It copies saved progress from PlayerPrefs into the shared microTrans
 * fields, shows a welcome message on first run, and loads a track scene when clicked. While the
 * message is up, the start button is hidden and a dismiss button is drawn instead. After a click,
 * a loading image is drawn over the menu. The message, its button and the loading image are
 * separate GUILocator objects positioned by their own UpdateRect.
 */
using UnityEngine;

public class GUIStartRaceButton : GUILocator {

protected Rect tempRect;
public AudioClip buttonClip;
private AudioSource butAudio;
 private Texture startBtn;
     private GUIStartRaceButton btn;
public int leveltoload = 1;

private int lastTrack;

public GUILocator errorMessage;
public GUILocator messageButton;
public GUILocator loadingImage;

private bool _ShowMessage = false;
private bool _isLoading = false;

void Awake(){
		// Expects an AudioSource already on the GameObject.
		butAudio = GetComponent("AudioSource") as AudioSource;
	butAudio.loop = false;
	butAudio.playOnAwake = false;
	butAudio.Stop();
	
		// The text is looked up before the language is switched to English, so it uses whichever
		// language was active at that point.
		text = Language.Get("START_GAME");
		Language.SwitchLanguage(LanguageCode.English);
		
	}
	
// Use this for initialization
	void Start () {
	tempRect = new Rect(600,265,450,160);
	scaleRect = resizeGUI(new Rect(1,1,1,1));
		// PlayerPrefs.GetInt returns 0 for missing keys, so on a fresh install every value read
		// here is 0 or false.
		lastTrack = PlayerPrefs.GetInt("Last Track");
		 microTrans.nitro = PlayerPrefs.GetInt("nitro");
		microTrans.unlimitedNitro = System.Convert.ToBoolean(PlayerPrefs.GetInt("unlimitedNitro"));
		microTrans.unlockAll = System.Convert.ToBoolean(PlayerPrefs.GetInt("UnlockAllLevels"));
		microTrans.firstTime = PlayerPrefs.GetInt("firstTime");
		
		// With unlimited nitro, the count is topped up to 6 on every menu start.
		if(microTrans.unlimitedNitro && microTrans.nitro < 6)
		{
			microTrans.nitro = 6;
		}
		
		if(microTrans.unlockAll){
			microTrans.lastTrackPlayed = 5;	
		}
		
		// First run only: the message is shown and firstTime is saved as 1 so it won't appear
		// again. Nitro is raised to at least 3 and saved, so a saved 1 becomes 3 while 5 stays 5.
		if(microTrans.firstTime == 0)
		{
			errorMessage.text = "Congratulations!l\n\nSince this is your first time running the game we've given you 3 x Nitro Boosts. You can get more by clicking on upgrades.";
			_ShowMessage = true;
			PlayerPrefs.SetInt("firstTime",1);
			
			if(microTrans.nitro < 3) { microTrans.nitro = 3; PlayerPrefs.SetInt("nitro",3);}
		}
		else {_ShowMessage = false; microTrans.firstTime = 1;}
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

// Responds to being clicked

void MouseUp() {
	
	_isLoading = true;
	
		// A saved last track of 0 loads the TrackCanada scene by name; any positive value loads
		// the scene at index leveltoload.
		if(lastTrack > 0)
		{
		Application.LoadLevel(leveltoload);
		}else
		{
			Application.LoadLevel("TrackCanada");
		}
    }
void onStart(bool mybool){
// Loads leveltoload whatever the argument is.
Application.LoadLevel(leveltoload);
}

void OnGUI() {
     Vector3 position = new Vector3(0.0f, 0.0f, 0);
    Quaternion angle = Quaternion.Euler(0, 0, 0);
    
    Vector3 scale = new Vector3(Screen.width/1280f, Screen.height/760f, 1.0f);
        Matrix4x4 matrix = Matrix4x4.TRS(position, angle, scale);
    
    GUI.matrix = matrix;

	if (!_ShowMessage)
	{ 

    if( PlaySound(GUI.Button(tempRect, text, style) ) )
    {
        MouseUp();
    }}
	else
	{
		// Rebuilds both rects each pass before drawing, since the message and its button are
		// positioned by their own locators.
		errorMessage.UpdateRect();
		messageButton.UpdateRect();
		GUI.Label(errorMessage.controlRect, errorMessage.text, errorMessage.style);
		if( GUI.Button(messageButton.controlRect, messageButton.text, messageButton.style))
		{
		_ShowMessage = false;
		}
	}
	
	// Drawn after the button branch so the image sits on top, and only once MouseUp has set
	// _isLoading.
	if(_isLoading)
	{
	loadingImage.UpdateRect();
		GUI.Label(loadingImage.controlRect, loadingImage.text, loadingImage.style);
	}

}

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
}
