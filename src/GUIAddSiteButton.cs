/*
 * Draws one button at a fixed spot in a 1280x760 layout, plays a click sound and opens an external
 * web page when it is clicked. Start computes the device scale factors once. OnGUI applies them as
 * the GUI matrix on every pass. PlaySound passes the button result through, so one check both
 * plays the clip and runs MouseUp.
 */
using UnityEngine;
public class GUIAddSiteButton : GUILocator {
protected Rect tempRect;
protected Rect scaleRect;
public AudioClip buttonClip;
private AudioSource butAudio;
public int leveltoload = 1;


void Awake(){
    // Adds a new AudioSource instead of looking one up, so the GameObject needs none beforehand.
    butAudio = gameObject.AddComponent<AudioSource>();
	butAudio.loop = false;
	butAudio.playOnAwake = false;
	butAudio.Stop();
	
	}

// Use this for initialization
	void Start () {
	tempRect = new Rect(800,550,400,100);
	// A unit rect makes resizeGUI return scale factors, not a real rectangle: width
	// WidthPixels/1280 and height HeightPixels/760. For example, a 1920x1140 display gives 1.5 and
	// 1.5, so tempRect is drawn at 1200,825.
	scaleRect = resizeGUI(new Rect(1,1,1,1));
	}

// Responds to being clicked

void MouseUp() {
            
	Application.OpenURL("http://www.gameportal.example///?utm_source=studio.example&utm_medium=api-game&utm_campaign=5130c33469710");
    }
    //Play Button Sound
	
	private bool PlaySound( bool val )
	{
		// Plays the clip only when the button reported a click and returns the flag unchanged, so
		// the call can sit inside an if.
		if( val )
		{
			butAudio.PlayOneShot(buttonClip,1f);
		}
		return val;
	}
void OnGUI() {
        Vector3 position = new Vector3(0.0f, 0.0f, 0);
    Quaternion angle = Quaternion.Euler(0, 0, 0);
    
    Vector3 scale = new Vector3(scaleRect.width, scaleRect.height, 1.0f);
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
