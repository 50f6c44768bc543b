/*
 * Draws a button on each GUI pass after UpdateRect; onStart loads the scene at index leveltoload.
 */
using UnityEngine;
using AppAdvisory.Easyflow;
using AppAdvisory.Easyflow.Demos;

public class GUIAddToSiteButton : GUILocator {

	public int leveltoload  =1 ;

	void MouseUp()
	{
    }

	void onStart(bool mybool) {
				Application.LoadLevel(leveltoload);

    }

	void OnGUI(){
			UpdateRect();
			if(GUI.Button(controlRect, text, style))
			MouseUp();
	}
}
