/*
 * A GUILocator that draws a localized quit button at the fixed reference rect (750, 610, 450,
 * 160), scaled from 1280x760 to the screen. Awake reuses an AudioSource already on the object,
 * looked up by type name, and sets the button text from the QUIT_GAME language key. On a click,
 * PlaySound plays the click clip first and then MouseUp calls Application.Quit. Application.Quit
 * has no effect inside the editor.
 */
using UnityEngine;

public class quitScript : GUILocator
{
	private void Awake()
	{
		// Unlike the other menus, this looks up an existing AudioSource rather than adding one, so
		// the object needs one attached beforehand.
		this.butAudio = (base.gameObject.GetComponent("AudioSource") as AudioSource);
		this.butAudio.loop = false;
		this.butAudio.playOnAwake = false;
		this.butAudio.Stop();
		this.text = Language.Get("QUIT_GAME");
	}
	private void Start()
	{
		this.tempRect = new Rect(750f, 610f, 450f, 160f);
		this.scaleRect = this.resizeGUI(new Rect(1f, 1f, 1f, 1f));
	}
	private void MouseUp()
	{
		Application.Quit();
	}
	private void onStart(bool mybool)
	{
	}
	private void OnGUI()
	{
		Vector3 position = new Vector3(0f, 0f, 0f);
		Quaternion angle = Quaternion.Euler(0f, 0f, 0f);
		Vector3 scale = new Vector3(Screen.width / 1280f, Screen.height / 760f, 1f);
		Matrix4x4 matrix = Matrix4x4.TRS(position, angle, scale);
		GUI.matrix = matrix;
		if (this.PlaySound(GUI.Button(this.tempRect, this.text, this.style)))
		{
			this.MouseUp();
		}
	}
	private bool PlaySound(bool val)
	{
		if (val)
		{
			this.butAudio.PlayOneShot(this.buttonClip, 1f);
		}
		return val;
	}
	/// <summary>
	/// Converts 1280x760 reference units to device pixels. A unit rect yields the per-axis scale
	/// factors that Start stores in scaleRect.
	/// </summary>
	private Rect resizeGUI(Rect _rect)
	{
		float rectWidthRatio = _rect.width / 1280f;
		float scaleWidth = rectWidthRatio * DisplayMetricsAndroid.WidthPixels;
		float rectHeightRatio = _rect.height / 760f;
		float scaleHeight = rectHeightRatio * DisplayMetricsAndroid.HeightPixels;
		float scaleStartX = _rect.x / 1280f * DisplayMetricsAndroid.WidthPixels;
		float scaleStartY = _rect.y / 760f * DisplayMetricsAndroid.HeightPixels;
		return new Rect(scaleStartX, scaleStartY, scaleWidth, scaleHeight);
	}
	protected Rect tempRect;
	public AudioClip buttonClip;
	private AudioSource butAudio;
	public int leveltoload = 1;
}
