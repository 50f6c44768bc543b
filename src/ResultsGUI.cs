/*
 * Draws the results screen's menu button, scaled from the 1280x760 reference size. Start feeds a
 * unit rect through resizeGUI, so scaleRect's width and height become device width over 1280 and
 * device height over 760. OnGUI uses these as the GUI matrix scale: a 2560x1520 display gives 2
 * and 2. The button is drawn at menuButton's current controlRect, without calling UpdateRect.
 */
using UnityEngine;

public class ResultsGUI : MonoBehaviour
{
	private void Start()
	{
		this.scaleRect = this.resizeGUI(new Rect(1f, 1f, 1f, 1f));
	}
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
	private void OnGUI()
	{
		Vector3 position = new Vector3(0f, 0f, 0f);
		Quaternion angle = Quaternion.Euler(0f, 0f, 0f);
		Vector3 scale = new Vector3(this.scaleRect.width, this.scaleRect.height, 1f);
		Matrix4x4 matrix = Matrix4x4.TRS(position, angle, scale);
		GUI.matrix = matrix;
		if (GUI.Button(this.menuButton.controlRect, this.menuButton.text, this.menuButton.style))
		{
		}
	}
	private void Update()
	{
	}
	public GUILocator menuButton;

	protected Rect scaleRect;
}
