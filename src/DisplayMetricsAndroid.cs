using UnityEngine;

/// <summary>
/// The display's size in pixels, which the GUI scales its 1280x760 design space to.
/// </summary>
public static class DisplayMetricsAndroid
{
	public static int WidthPixels { get { return Screen.width; } }
	public static int HeightPixels { get { return Screen.height; } }
}
