/*
 * Shows the records screen as a GUILocator subclass. Start sets the localized title texture and
 * requests a banner ad. Each OnGUI pass draws the background, the title and a back button to scene
 * 1, then one row for each of six tracks. Each row shows the track's localized name unless a saved
 * time string exists under the same country keys the level-select menu reads. In that case the
 * time replaces the name.
 */
using UnityEngine;

public class RaceTimes : GUILocator
{
	/// <summary>
	/// Adds its own silent AudioSource so button clicks play independently of any other source.
	/// </summary>
	private void Awake()
	{
		this.butAudio = base.gameObject.AddComponent<AudioSource>();
		this.butAudio.loop = false;
		this.butAudio.playOnAwake = false;
		this.butAudio.Stop();
	}

	private void Start()
	{
		// The title background comes from the localized "record" asset, so it follows the current
		// language.
		this.levelSelTextX.style.normal.background = (Language.GetAsset("record") as Texture2D);
		if (iasObject.ias != null)
		{
			base.StartCoroutine(iasObject.ias.GetAdvert(iasObject.getIterator, MELRATEC.Enums.AdSize.Banner));
		}
	}

	/// <summary>
	/// Plays the click clip only when the button reports a press, and passes the result through for
	/// the if test.
	/// </summary>
	private bool PlaySound(bool val)
	{
		if (val)
		{
			this.butAudio.PlayOneShot(this.buttonClip, 1f);
		}
		return val;
	}

	private void OnGUI()
	{
		Vector3 position = new Vector3(0f, 0f, 0f);
		Quaternion angle = Quaternion.Euler(0f, 0f, 0f);
		Vector3 scale = new Vector3(Screen.width / 1280f, Screen.height / 760f, 1f);
		Matrix4x4 matrix = Matrix4x4.TRS(position, angle, scale);
		GUI.matrix = matrix;
		this.LevelSelBG.UpdateRect();
		this.levelSelTextX.UpdateRect();
		GUI.Label(this.LevelSelBG.controlRect, this.LevelSelBG.text, this.LevelSelBG.style);
		GUI.Label(this.levelSelTextX.controlRect, this.levelSelTextX.text, this.levelSelTextX.style);
		this.buttonBack.UpdateRect();
		// The back button plays its sound in the same frame it triggers the load of scene 1.
		if (this.PlaySound(GUI.Button(this.buttonBack.controlRect, this.buttonBack.text, this.buttonBack.style)))
		{
			Application.LoadLevel(1);
		}
		this.CanadaTime.UpdateRect();
		// The text is reset to the name on every pass before the saved time is checked, so an
		// empty or removed pref falls back to the name.
		this.CanadaTime.text = Language.Get("CANADA");
		string savedCanada = PlayerPrefs.GetString("Canada");
		if (savedCanada != string.Empty)
		{
			this.CanadaTime.text = savedCanada;
		}
		GUI.Label(this.CanadaTime.controlRect, this.CanadaTime.text, this.CanadaTime.style);
		this.GermanyTime.UpdateRect();
		this.GermanyTime.text = Language.Get("GERMANY");
		string savedGermany = PlayerPrefs.GetString("Germany");
		if (savedGermany != string.Empty)
		{
			this.GermanyTime.text = savedGermany;
		}
		GUI.Label(this.GermanyTime.controlRect, this.GermanyTime.text, this.GermanyTime.style);
		this.SpainTime.UpdateRect();
		this.SpainTime.text = Language.Get("SPAIN");
		string savedSpain = PlayerPrefs.GetString("Spain");
		if (savedSpain != string.Empty)
		{
			this.SpainTime.text = savedSpain;
		}
		GUI.Label(this.SpainTime.controlRect, this.SpainTime.text, this.SpainTime.style);
		this.IndiaTime.UpdateRect();
		this.IndiaTime.text = Language.Get("INDIA");
		string savedIndia = PlayerPrefs.GetString("India");
		if (savedIndia != string.Empty)
		{
			this.IndiaTime.text = savedIndia;
		}
		GUI.Label(this.IndiaTime.controlRect, this.IndiaTime.text, this.IndiaTime.style);
		this.MalaysiaTime.UpdateRect();
		this.MalaysiaTime.text = Language.Get("MALAYSIA");
		string savedMalaysia = PlayerPrefs.GetString("Malaysia");
		if (savedMalaysia != string.Empty)
		{
			this.MalaysiaTime.text = savedMalaysia;
		}
		GUI.Label(this.MalaysiaTime.controlRect, this.MalaysiaTime.text, this.MalaysiaTime.style);
		this.UAETime.UpdateRect();
		// The UAE row takes its label from the "URE" language key but reads its time from the
		// "UAE" pref key.
		this.UAETime.text = Language.Get("URE");
		string savedUAE = PlayerPrefs.GetString("UAE");
		if (savedUAE != string.Empty)
		{
			this.UAETime.text = savedUAE;
		}
		GUI.Label(this.UAETime.controlRect, this.UAETime.text, this.UAETime.style);
	}

	/// <summary>
	/// Maps a rect in 1280x760 reference units to device pixels. For example, (640, 380, 128, 76)
	/// on a 1920x1080 display becomes (960, 540, 192, 108).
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

	public GUILocator LevelSelBG;
	public GUILocator levelSelTextX;
	public GUILocator buttonBack;
	public GUILocator CanadaTime;
	public GUILocator GermanyTime;
	public GUILocator MalaysiaTime;
	public GUILocator SpainTime;
	public GUILocator UAETime;
	public GUILocator IndiaTime;
	public AudioClip buttonClip;
	private AudioSource butAudio;
}
