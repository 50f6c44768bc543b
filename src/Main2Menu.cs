/*
 * Drives the level-select menu. It lets the player pick one of six tracks (indices 0 to 5), shows
 * that track's saved best time and whether it is locked, and starts loading the chosen track's
 * scene. Start works out the highest unlocked track from saved prefs and the nitro flags. OnGUI
 * then draws each GUI pass in a 1280x760 reference space scaled to the screen. The arrow buttons
 * and the Start button share _trackNum, and each change to it is followed by getRaceTime to
 * refresh _CurrentTime. While _ShowMessage is set, a dismissible message replaces the track panel.
 */
using System.Collections;
using UnityEngine;

public class Main2Menu : MonoBehaviour
{
	/// <summary>
	/// Creates a separate silent AudioSource for button clicks, so one-shot clips never interrupt
	/// another source on the object.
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
		// With unlimited nitro, the count is topped up to 6 only when it is below 6. Because this
		// runs before the zero check below, such players never reach the out-of-nitro message.
		if (microTrans.unlimitedNitro && microTrans.nitro < 6)
		{
			microTrans.nitro = 6;
		}
		// GetInt returns 0 for a missing key, so a fresh install unlocks only track 0. unlockAll
		// forces 5, and any higher saved value is capped at 5.
		microTrans.lastTrackPlayed = PlayerPrefs.GetInt("Last Track");
		if (microTrans.unlockAll)
		{
			microTrans.lastTrackPlayed = 5;
		}
		if (microTrans.lastTrackPlayed > 5)
		{
			microTrans.lastTrackPlayed = 5;
		}
		this.LevelSelTitle.style.normal.background = (Language.GetAsset("levelSelect") as Texture2D);
		if (iasObject.ias != null)
		{
			base.StartCoroutine(iasObject.ias.GetAdvert(MELRATEC.Enums.AdSize.Square));
			iasObject.ias.HideAd();
		}
		if (microTrans.nitro <= 0)
		{
			this.errorMessage.text = "\n\nYou've ran out of Nitro Boosts, you can purchase more from the 'Upgrades' menu by clicking on the large spanner at the top of the screen.";
			this.nitroMessage = true;
			this._ShowMessage = true;
		}
		this._CurrentTime = this.getRaceTime();
		// The selector opens on the highest unlocked track, so the time is read again to match
		// that track.
		this._trackNum = microTrans.lastTrackPlayed;
		this._CurrentTime = this.getRaceTime();
	}
	/// <summary>
	/// Returns its argument unchanged and plays the click clip only when it is true, so it can wrap
	/// a GUI.Button call without changing which branch is taken.
	/// </summary>
	private bool PlaySound(bool val)
	{
		if (val)
		{
			this.butAudio.PlayOneShot(this.buttonClip, 1f);
		}
		return val;
	}
	/// <summary>
	/// Maps a track index to the PlayerPrefs key holding its saved time string. A missing key gives
	/// an empty string, and an index outside 0 to 5 matches no case, so both show the placeholder.
	/// </summary>
	private string getRaceTime()
	{
		string str = string.Empty;
		switch (this._trackNum)
		{
		case 0:
			str = PlayerPrefs.GetString("Canada");
			break;
		case 1:
			str = PlayerPrefs.GetString("Germany");
			break;
		case 2:
			str = PlayerPrefs.GetString("Spain");
			break;
		case 3:
			str = PlayerPrefs.GetString("India");
			break;
		case 4:
			str = PlayerPrefs.GetString("Malaysia");
			break;
		case 5:
			str = PlayerPrefs.GetString("UAE");
			break;
		}
		if (str == string.Empty)
		{
			str = "--/--/--";
		}
		return str;
	}
	private IEnumerator LoadLevel()
	{
		// Build index is the track index plus 3, so track 0 opens scene 3 and track 5 opens scene
		// 8; the loop then yields one frame at a time until the operation reports done.
		this.asyncOp = Application.LoadLevelAsync(this._trackNum + 3);
		Debug.Log("Start Loading");
		while (!this.asyncOp.isDone)
		{
			if (this.asyncOp.isDone)
			{
				Debug.Log("done");
			}
			yield return 0;
		}
	}
	/// <summary>
	/// Permits scene activation for the pending load; asyncOp stays null until LoadLevel has run.
	/// </summary>
	public void ActivateScene()
	{
		this.asyncOp.allowSceneActivation = true;
	}
	private void OnGUI()
	{
		Vector3 position = new Vector3(0f, 0f, 0f);
		Quaternion angle = Quaternion.Euler(0f, 0f, 0f);
		// Scales the 1280x760 layout to the screen: on a 1920x1140 screen both factors are 1.5, so
		// a control at x 100 is drawn at 150.
		Vector3 scale = new Vector3(Screen.width / 1280f, Screen.height / 760f, 1f);
		Matrix4x4 matrix = Matrix4x4.TRS(position, angle, scale);
		GUI.matrix = matrix;
		this.LevelSelBG.UpdateRect();
		this.LevelSelTitle.UpdateRect();
		GUI.Label(this.LevelSelBG.controlRect, this.LevelSelBG.text, this.LevelSelBG.style);
		this.windowTitle.UpdateRect();
		GUI.Label(this.windowTitle.controlRect, this.windowTitle.text, this.windowTitle.style);
		if (!this._ShowMessage)
		{
			this.levelPanel.UpdateRect();
			GUI.Label(this.levelPanel.controlRect, this.levelPanel.text, this.levelPanel.style);
			// flags and trackIcon are indexed by _trackNum, so each array needs at least six
			// elements.
			this.flags[this._trackNum].UpdateRect();
			GUI.Label(this.flags[this._trackNum].controlRect, this.flags[this._trackNum].text, this.flags[this._trackNum].style);
			this.upArrow.UpdateRect();
			if (GUI.Button(this.upArrow.controlRect, this.upArrow.text, this.upArrow.style))
			{
				// Up steps back and wraps from 0 to 5; down steps forward and wraps from 5 to 0,
				// so the selector cycles through all six tracks.
				if (this._trackNum > 0)
				{
					this._trackNum--;
				}
				else
				{
					this._trackNum = 5;
				}
				this._CurrentTime = this.getRaceTime();
			}
			this.downArrow.UpdateRect();
			if (GUI.Button(this.downArrow.controlRect, this.downArrow.text, this.downArrow.style))
			{
				if (this._trackNum < 5)
				{
					this._trackNum++;
				}
				else
				{
					this._trackNum = 0;
				}
				this._CurrentTime = this.getRaceTime();
			}
			this.startButton.UpdateRect();
			if (GUI.Button(this.startButton.controlRect, this.startButton.text, this.startButton.style))
			{
				// A locked track switches to message mode instead of loading. An unlocked track
				// starts LoadLevel once, after which _hasLoaded ignores further clicks and shows
				// the loading overlay.
				if (this.checkLocked())
				{
					this.errorMessage.text = "Information\n\nYou haven't unlocked this track yet. If you're stuck you can quickly unlock it on the 'Upgrade' menu.";
					this._ShowMessage = true;
				}
				else if (!this._hasLoaded)
				{
					Debug.Log("Loading...");
					base.StartCoroutine("LoadLevel");
					Debug.Log("Loading complete");
					this._hasLoaded = true;
				}
			}
			this.moreGames.UpdateRect();
			if (GUI.Button(this.moreGames.controlRect, this.moreGames.text, this.moreGames.style))
			{
				FOG.API.GoToExternalURL("https://play.google.com/store/apps/developer?id=Sample.Studio");
			}
			this.raceNum.UpdateRect();
			// Shows the track number counting from one, so index 0 reads as 1.
			GUI.Label(this.raceNum.controlRect, (this._trackNum + 1).ToString(), this.raceNum.style);
			this.trackIcon[this._trackNum].UpdateRect();
			GUI.Label(this.trackIcon[this._trackNum].controlRect, this.trackIcon[this._trackNum].text, this.trackIcon[this._trackNum].style);
			this.timeText.UpdateRect();
			GUI.Label(this.timeText.controlRect, this._CurrentTime, this.timeText.style);
			// A downloaded ad texture takes the place of the default ad. It is drawn at its own
			// pixel size at 82,193 in reference space, and a click opens the ad's Description as a
			// link and sends an analytics event hit.
			if (iasObject.ias != null && iasObject.ias.LoadedAdTexture != null)
			{
				if (GUI.Button(new Rect(82f, 193f, iasObject.ias.LoadedAdTexture.width, iasObject.ias.LoadedAdTexture.height), iasObject.ias.LoadedAdTexture))
				{
					FOG.API.GoToExternalURL(iasObject.ias.LoadedAdInfo.Description);
					Analytics.gua.beginHit(GoogleUniversalAnalytics.HitType.Event);
					Analytics.gua.addEventCategory("Internal Advertisement");
					Analytics.gua.addScreenName("AdClicked");
					Analytics.gua.addSessionControl(false);
					Analytics.gua.sendHit();
				}
			}
			else
			{
				// With no loaded ad, the default ad button opens the external store page and logs
				// its own analytics event category.
				this.defaultAd.UpdateRect();
				if (GUI.Button(this.defaultAd.controlRect, this.defaultAd.text, this.defaultAd.style))
				{
					FOG.API.GoToExternalURL("https://play.google.com/store/apps/developer?id=Sample+Studio+LLC");
					Analytics.gua.beginHit(GoogleUniversalAnalytics.HitType.Event);
					Analytics.gua.addEventCategory("More Games");
					Analytics.gua.addScreenName("ButtonClicked");
					Analytics.gua.addSessionControl(false);
					Analytics.gua.sendHit();
				}
			}
			// The lock icon is drawn over the panel whenever the selected track lies beyond the
			// highest unlocked one.
			if (this.checkLocked())
			{
				this.lockIcon.UpdateRect();
				GUI.Label(this.lockIcon.controlRect, this.lockIcon.text, this.lockIcon.style);
			}
			this.upgradeButton.UpdateRect();
			if (GUI.Button(this.upgradeButton.controlRect, this.upgradeButton.text, this.upgradeButton.style))
			{
				// The shop scene loads by name straight away, unlike the async path used for
				// tracks.
				Application.LoadLevel("ShopMenu");
			}
		}
		else
		{
			this.errorMessage.UpdateRect();
			this.messageButton.UpdateRect();
			GUI.Label(this.errorMessage.controlRect, this.errorMessage.text, this.errorMessage.style);
			// Dismissing the message clears both flags, so the nitro label below disappears with
			// it.
			if (GUI.Button(this.messageButton.controlRect, this.messageButton.text, this.messageButton.style))
			{
				this._ShowMessage = false;
				this.nitroMessage = false;
			}
			if (this.nitroMessage)
			{
				this.nitroBoost.UpdateRect();
				GUI.Label(this.nitroBoost.controlRect, this.nitroBoost.text, this.nitroBoost.style);
			}
		}
		// This sits outside both branches, so the loading image is drawn in either mode.
		if (this._hasLoaded)
		{
			this.loadingImage.UpdateRect();
			GUI.Label(this.loadingImage.controlRect, this.loadingImage.text, this.loadingImage.style);
		}
	}
	/// <summary>
	/// Example: with lastTrackPlayed at 2, tracks 3, 4 and 5 are locked and tracks 0 to 2 are not.
	/// </summary>
	private bool checkLocked()
	{
		return this._trackNum > microTrans.lastTrackPlayed;
	}
	/// <summary>
	/// Set by LoadLevel and read by ActivateScene.
	/// </summary>
	private AsyncOperation asyncOp;
	public GUILocator buttonStartRace;
	public GUILocator unlockAll;
	public GUILocator LevelSelBG;
	public GUILocator nitroBoost;
	public GUILocator LevelSelTitle;
	public GUILocator[] LevelButtons;
	public GUILocator loadingImage;
	/// <summary>
	/// Set true once a track load starts and never reset in this class.
	/// </summary>
	private bool _hasLoaded;
	public int seletectedLevel;
	public GUILocator errorMessage;
	public GUILocator messageButton;
	private bool _ShowMessage;
	public GUILocator levelPanel;
	public GUILocator upArrow;
	public GUILocator downArrow;
	public GUILocator[] flags;
	public GUILocator startButton;
	public GUILocator moreGames;
	public GUILocator upgradeButton;
	public GUILocator windowTitle;
	public GUILocator timeText;
	public GUILocator raceNum;
	public GUILocator defaultAd;
	public GUILocator lockIcon;
	public GUILocator[] trackIcon;
	public AudioSource audio;
	public bool nitroMessage;
	public Main2Menu.PageType page;
	public AudioClip buttonClip;
	private AudioSource butAudio;
	/// <summary>
	/// Selected track index; the arrow buttons wrap it within 0 to 5, and it drives the flag, icon,
	/// time and scene choice.
	/// </summary>
	private int _trackNum;
	/// <summary>
	/// Cached best-time text for _trackNum, so OnGUI does not read PlayerPrefs on every pass.
	/// </summary>
	private string _CurrentTime = string.Empty;
	private bool _locked;

	public enum PageType
	{
		LevelSelect,
		Help
	}
}
