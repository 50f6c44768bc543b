using System.Xml;
using UnityEngine;

/// <summary>
/// Speed, RPM and gear readout; a template from Resources says where each is drawn, in 1280x760
/// design space, and in what format.
/// </summary>
public class SpeedometerUI : MonoBehaviour
{
	public float Speed;
	public float RPM;
	public string Gear = string.Empty;
	public GUIStyle style;

	private XmlElement template;

	public void LoadUITemplate(string file)
	{
		XmlDocument document = new XmlDocument();
		document.LoadXml(new SpeedometerUIHelper().ReadXMLFile("Resources", file));
		template = document.DocumentElement;
	}

	void OnGUI()
	{
		if (template == null)
			return;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0), new Vector3(Screen.width / 1280f, Screen.height / 760f, 1f));
		Draw("Speed", Speed);
		Draw("RPM", RPM);
		Draw("Gear", Gear);
	}

	private void Draw(string readout, object value)
	{
		XmlElement e = template[readout];
		Rect rect = new Rect(float.Parse(e.GetAttribute("x")), float.Parse(e.GetAttribute("y")), float.Parse(e.GetAttribute("width")), float.Parse(e.GetAttribute("height")));
		GUI.Label(rect, string.Format(System.Globalization.CultureInfo.InvariantCulture, e.GetAttribute("format"), value), style);
	}
}
