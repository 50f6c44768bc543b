/*
 * Draws a GUILocator-positioned text label on each GUI pass, using the text and style that
 * base.Start may have replaced.
 */
using UnityEngine;

public class GUILabel : GUILocator {
public Rect scaleR;
	// Use this for initialization
	protected override void Start () {
	// The base Start swaps in localized text when tagText is non-empty and a background texture
	// when imageText is non-empty.
	base.Start();
		scaleR = resizeGUI(new Rect(1,1,1,1));
	}
	

void OnGUI() {
   Vector3 position = new Vector3(0.0f, 0.0f, 0);
    Quaternion angle = Quaternion.Euler(0, 0, 0);
    
    // Scale comes from the current Screen size on every pass. For example, 2560x1520 draws the
    // layout at 2x on both axes.
    Vector3 scale = new Vector3(Screen.width/1280f, Screen.height/760f, 1.0f);
        Matrix4x4 matrix = Matrix4x4.TRS(position, angle, scale);
    
    GUI.matrix = matrix;
   UpdateRect();
      GUI.Label(controlRect, text, style);
     
    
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
