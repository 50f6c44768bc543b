using UnityEngine;

/// <summary>
/// Runs in edit mode so positions can be previewed in the editor.
/// </summary>
[ExecuteInEditMode]
public class GUILocator : MonoBehaviour 
{
	/// <summary>
	/// Relative modes multiply the offset by the control's width rather than adding raw units.
	/// </summary>
	public enum xAlignmentType 
	{
		Left,
		Middle,
		MiddleRelative,
		Right,
		RightRelative,
	}

	public enum yAlignmentType
	{
		Top,
		Center,
		CenterRelative,
		Bottom,
		BottomRelative,
	}
	
	public Rect scaleRect;
	public xAlignmentType xAlign;
	public float xOffset;
	public yAlignmentType yAlign;
	public float yOffset;
    public float width;
    public float height;
    public GUIStyle style;
    public Rect controlRect;
	public string tagText = string.Empty;	
	public string imageText = string.Empty;
	
	/// <summary>
	/// Shown unless tagText replaces it at Start.
	/// </summary>
	public string text = "NULL";	// String to pass into the GUI Object

	
	protected virtual void Start()
	{
		// Empty keys skip localisation, leaving text and background as set in the inspector.
		if( tagText != string.Empty )
			text = Language.Get(tagText);
		if( imageText != string.Empty )
			style.normal.background = Language.GetAsset(imageText) as Texture2D;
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

	/// <summary>
	/// Rebuilds controlRect from alignment, offsets and size in the 1280x760 layout, which the
	/// callers' GUI matrix scales to the screen; call each frame before drawing.
	/// </summary>
	public virtual void UpdateRect()
	{
		float newX = 0;
		float newY = 0;
		float newWidth = 0;
		float newHeight = 0;

		newWidth = width;
		newHeight = height;
			
	
		// Determine the x-drawing location
		switch (xAlign)
		{
		case xAlignmentType.MiddleRelative:
			// Offset is in widths, e.g. xOffset -0.5 with width 200 centres the control.
			newX = (1280 / 2) + (newWidth*xOffset);
			break;
		case xAlignmentType.Middle:
			newX = (1280 / 2) + xOffset;
			break;
		case xAlignmentType.Right:
			// Right alignment anchors at the layout's right edge, so xOffset usually needs to be
			// negative to stay on screen.
			newX = (1280 ) + xOffset;
			break;
		case xAlignmentType.RightRelative:
			// RightRelative subtracts offset widths, e.g. offset 1 puts the right edge flush with
			// the layout's.
			newX = (1280 ) - (newWidth*xOffset);
			break;
		case xAlignmentType.Left:
		default:
			newX = xOffset;
			break;
		}
	
		// Determine the y-drawing location
		switch (yAlign)
		{
		case yAlignmentType.Center:
			newY = (760/ 2 ) + yOffset;
			break;
		case yAlignmentType.CenterRelative:
			// Offset counted in heights, as in MiddleRelative.
			newY = (760/ 2 ) + (newHeight*yOffset);
			break;
		case yAlignmentType.Bottom:
			newY = (760 ) + yOffset;
			break;
		case yAlignmentType.BottomRelative:
			// Offset 1 sets the bottom edge flush with the layout's.
			newY = (760) - (newHeight* yOffset);
			break;
		case yAlignmentType.Top:
		default:
			newY = yOffset;
			break;
		}

		controlRect = new Rect(newX, newY, newWidth, newHeight);
	}
}
