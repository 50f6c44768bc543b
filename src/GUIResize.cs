/*
 * Rescales the attached GUITexture's pixel inset once at Start, from a 1024x768 design to the
 * current screen size.
 */
using UnityEngine;

public class GUIResize : MonoBehaviour {
	public Rect scaleRect;
	// Use this for initialization
	void Start () {
	
	// Each ratio is design size over inset, and the screen size is then divided by it. A 100 px
	// inset x on a 2048-wide screen becomes 2048/(1024/100) = 200. A zero inset gives Infinity and
	// stays 0.
	float ScaledSizebaseX= 1024 / guiTexture.pixelInset.x ; 
	
	float ScaledSizebaseY = 768 / guiTexture.pixelInset.y;
	
	float ScaledSizebaseWidth= 1024 / guiTexture.pixelInset.width; 
	float ScaledSizebaseHeight = 768 / guiTexture.pixelInset.height;
	
	
		
	
	guiTexture.pixelInset = new Rect (Screen.width/ScaledSizebaseX, Screen.height/ScaledSizebaseY, Screen.width/ScaledSizebaseWidth, Screen.height/ScaledSizebaseHeight);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	
	void OnGUI() {
}

 /// <summary>
 /// Ignores its argument and returns a bar 60% of screen width, centred, 15% of height, at the
 /// bottom. For example, 1000x800 gives (200, 680, 600, 120).
 /// </summary>
 private Rect resizeGUI(Rect _rect){
		Rect resizedRect;	
		
		resizedRect = new Rect((int)((Screen.width/2)-(Screen.width * 0.6/2)), (Screen.height-(int)(Screen.height * 0.15)), (int)(Screen.width* 0.6), (int)(Screen.height * 0.15));
		return resizedRect;
			
	}
}
