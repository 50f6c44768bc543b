using UnityEngine;

/// <summary>
/// Holds a texture and font, but OnGUI draws nothing.
/// </summary>
public class DrawInterface : MonoBehaviour
{
	public Texture startButton;
	public Font buttonFont;
	

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnGUI()
	{
	}
}
