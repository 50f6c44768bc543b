/*
 * Declares shared types with little or no logic: an empty Unity component, an API mode enum,
 * single-argument callback delegates, interfaces and enums for GUI controls, tagging, validation,
 * debug levels and page sizes, and a static slot holding a selected car.
 */
using UnityEngine;
public class test : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

public enum APIMode
{
    Sandbox = 0,
    Dev = 1,
    Alpha = 2,
    Beta = 3,
    Live = 4
}

public delegate void BoolCallback(bool success);
public delegate void DoubleCallback(double response);
public delegate void IntegerCallback(int response);
public delegate void IntegerArrayCallback(int[] response);
public delegate void JSONCallback(JSONObject data);
public delegate void ScoresCallback(FOGScore[] scores);
public delegate void StringCallback(string response);
public delegate void StringArrayCallback(string[] response);
public delegate void TextureCallback(Texture2D texture);
public delegate void UserCallback(FOGUser user);

class be
{
}

public enum KGFAlignmentHorizontal
{
	Left,
	Middle,
	Right,
}

public enum KGFAlignmentVertical
{
	Top,
	Middle,
	Bottom,
}

public interface KGFIControl
{
	void Render();
	
	string GetName();
	
	bool IsVisible();
}

public interface KGFICustomGUI
{
	string GetName();
	
	string GetHeaderName();
	
	Texture2D GetIcon();
	
	void Render();
}

public interface KGFICustomInspectorGUI
{
	void DrawInspectorGUI(object theObject, bool theIsPrefab);
}

public interface KGFIGui2D
{
	void RenderGUI();
	
	int GetLayer();
}

public interface KGFITaggable
{
	string[] GetTags();
}

public interface KGFIValidator
{
	KGFMessageList Validate();
}

public enum KGFOrientation
{
	Horizontal,
	Vertical
}

/// <summary>
/// Values rise with severity from eAll at 0 to eOff at 6, so levels compare as integers.
/// </summary>
public enum KGFeDebugLevel
{
	eAll = 0,
	eDebug = 1,
	eInfo = 2,
	eWarning = 3,
	eError = 4,
	eFatal = 5,
	eOff = 6
}

/// <summary>
/// Each value equals the page size in its name, so casting e25 to int gives 25.
/// </summary>
public enum KGFeItemsPerPage
{
	e10  	= 10,
	e25  	= 25,
	e50  	= 50,
	e100 	= 100,
	e250 	= 250,
	e500 	= 500,
}
/// <summary>
/// Static field, so one selected car is shared by all code.
/// </summary>
public static class RaceManagerStaticData
{
	public static GameObject SelectedCar;
}
