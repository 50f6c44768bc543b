/*
 * Draws a GUILocator-positioned button on each GUI pass. Its scale from the 1280x760 layout is
 * computed once from the device's pixel size.
 */
using UnityEngine;

public class GUIButton : GUILocator {
	
	public Rect scaleR;
	// Use this for initialization
	protected override void Start () {
	base.Start();
	// Runs after base.Start, so localized text and style are already set. The unit rect yields
	// per-axis scale factors, e.g. 1.5 on a 1920x1140 display.
	scaleR = resizeGUI(new Rect(1,1,1,1));
	}
		
		void OnGUI() {
		Vector3 position = new Vector3(0.0f, 0.0f, 0);
    Quaternion angle = Quaternion.Euler(0, 0, 0);
    
    Vector3 scale = new Vector3(scaleR.width, scaleR.height, 1.0f);
        Matrix4x4 matrix = Matrix4x4.TRS(position, angle, scale);
    
    GUI.matrix = matrix;
   
   // Rebuilds controlRect from alignment, offsets and size just before drawing, so changes to
   // those fields show on the next pass.
   UpdateRect();
     GUI.Button(controlRect, text, style);
     
    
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
