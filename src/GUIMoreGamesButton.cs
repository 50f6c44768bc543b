/*
 * Shows a localized button that opens a Google Play developer page and records a Google Universal
 * Analytics event when clicked. Awake prepares the existing AudioSource and the text. OnGUI scales
 * the 1280x760 layout to the screen and draws the button. A true result from GUI.Button both plays
 * the click clip and runs MouseUp.
 */
using UnityEngine;

public class GUIMoreGamesButton : GUILocator { 
protected Rect tempRect;
public AudioClip buttonClip;
private AudioSource butAudio;

void Awake(){
		// Expects an AudioSource already on the GameObject; without one this returns null and the
		// next line throws.
		butAudio = GetComponent("AudioSource") as AudioSource;
	butAudio.loop = false;
	butAudio.playOnAwake = false;
	butAudio.Stop();
		// The text comes from a fixed key set in Awake, not from tagText.
		text = Language.Get("MORE_GAMES");
	}
	
// Use this for initialization
	void Start () {
	tempRect = new Rect(700,530,450,160);
	scaleRect = resizeGUI(new Rect(1,1,1,1));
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
        	
    FOG.API.GoToExternalURL("https://play.google.com/store/apps/developer?id=EXAMPLE.STUDIO");
    // The analytics hit is built in steps: begin as an Event, add category, screen name and
    // session flag, then send it with sendHit.
    Analytics.gua.beginHit(GoogleUniversalAnalytics.HitType.Event);
	 Analytics.gua.addEventCategory("More Games");
	Analytics.gua.addScreenName("ButtonClicked");
	Analytics.gua.addSessionControl(false);
	Analytics.gua.sendHit();
  }

void OnGUI()
	{
    Vector3 position = new Vector3(0.0f, 0.0f, 0);
    Quaternion angle = Quaternion.Euler(0, 0, 0);
    
    // Maps the 1280x760 layout to the current screen, so tempRect is given in layout units.
    Vector3 scale = new Vector3(Screen.width/1280f, Screen.height/760f, 1.0f);
        Matrix4x4 matrix = Matrix4x4.TRS(position, angle, scale);
    
    GUI.matrix = matrix;

    

if( PlaySound(GUI.Button(tempRect, text, style) ) )
    {
        MouseUp();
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
