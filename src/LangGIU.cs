/*
 * Draws a full-screen language picker with Unity's immediate-mode GUI, and draws nothing while the
 * loading screen is active. The current language's flag comes first: clicking it marks the choice
 * as made and loads the start level. Clicking any other flag switches the language first and then
 * loads the same level. Flags flow in rows of widthenum inside a scroll view below a banner.
 */
using UnityEngine;


public class LangGIU : MonoBehaviour {

public GUISkin mySkin;
Vector2 scrollView;
public GameObject loadingScreen;

public int widthenum = 5;
public int start;

void OnGUI() {

		if(loadingScreen != null && loadingScreen.activeSelf) {
			return;
		}

		GUI.skin = mySkin;

		int top = 0;

		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height + top));
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();

		GUILayout.FlexibleSpace();


		GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();


		GUILayout.Box(Resources.Load("lang_icon") as Texture, GUILayout.Height(100), GUILayout.Width(Screen.width));


        GUILayout.EndHorizontal();

         // The height leaves room for the 100-pixel banner above.
         scrollView = GUILayout.BeginScrollView(scrollView, GUILayout.Height(Screen.height + top -100), GUILayout.Width(Screen.width));


        GUILayout.BeginHorizontal();
		int tracker = 1;

		// Reserves 170 pixels for spacing, so a screen 1020 wide with widthenum 5 gives flags 170
		// wide and 102 high.
		int flagWidth = (Screen.width - 170) / widthenum;
        GUILayout.Space(20);
        string current = Language.CurrentLanguage().ToString();
        if(GUILayout.Button(Resources.Load("Languages/Assets/" + current + "/Flag") as Texture,  GUILayout.Height(flagWidth * .6f), GUILayout.Width(flagWidth)))
        {
            if(loadingScreen != null) {
				loadingScreen.SetActive(true);
			}
            Language.Selected = true;
            Application.LoadLevel(start);
        }
        GUILayout.Space(30);
        foreach (string language in Language.GetLanguages())
		{
			// tracker starts at 1 because the current flag already fills a slot, and a new row
			// opens once widthenum slots are counted.
			if(tracker >= widthenum) {

				GUILayout.EndHorizontal();
				GUILayout.Space(20);
				GUILayout.BeginHorizontal();
				GUILayout.Space(20);
				tracker = 1;
			} else{
				tracker++;
			}

			if(language == current) {
				// Undoes this pass's count, because the current flag was already drawn first.
				tracker--;
				continue;
			}


			if(GUILayout.Button(Resources.Load("Languages/Assets/" + language + "/Flag") as Texture,
			                   GUILayout.Height(flagWidth * .6f), GUILayout.Width(flagWidth)))

			{
				Language.SwitchLanguage(language);
				if(loadingScreen != null) {
					loadingScreen.SetActive(true);
				}



				Application.LoadLevel(start);
			}


			GUILayout.Space(30);
		}


		GUILayout.EndHorizontal();
		GUILayout.EndScrollView();
		GUILayout.EndVertical();


		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();

		GUILayout.FlexibleSpace();

		GUILayout.EndArea();

	}



	void Start () {

	
	
	}

    // Update is called once per frame
	void Update () {

	}
}
