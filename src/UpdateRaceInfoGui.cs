/*
 * Updates the race HUD labels every frame until the race manager reports the race finished. At
 * that point it hides the lap label's parent and all its children, and disables itself. While
 * racing, it writes the lap count, the current lap time and the total time.
 */
using RacingGameKit;
using System;
using UnityEngine;

public class UpdateRaceInfoGui : MonoBehaviour
{
	public Race_Manager _RaceManager;

	public GUILabel guiLap;

	public GUILabel guiPos;

	public GUILabel guiLaptime;

	public GUILabel guiTotalTime;

	public GUILabel guiFogLogo;

	private void Start()
	{
		Debug.Log("calling this");
	}

	private void Update()
	{
		if (this._RaceManager.IsRaceFinished)
		{
			this.guiLap.transform.parent.gameObject.SetActiveRecursively(false);
			base.enabled = false;
		}
		else
		{
			this.guiLap.text = "Laps " + this._RaceManager.RaceActiveLap.ToString() + "/" + this._RaceManager.RaceLaps.ToString();
			this.guiLaptime.text = this.FormatTime(this._RaceManager.TimeCurrent, true, 2f);
			this.guiTotalTime.text = this.FormatTime(this._RaceManager.TimeTotal, true, 2f);
			int count = this._RaceManager.RegisteredRacers.Count;
			float[] distances = new float[count];
			int playerIndex = 0;
			int i = 0;
			// Every slot starts at positive infinity before the scan fills in distances.
			while (i < count)
			{
				distances[i] = float.PositiveInfinity;
				i++;
			}
			i = 0;
			// The scan stops at the first player racer, so the shown position is that racer's list
			// index plus one and depends on RegisteredRacers' order. With no player, it shows 1.
			while (i < this._RaceManager.RegisteredRacers.Count)
			{
				distances[i] = this._RaceManager.RegisteredRacers[i].RacerDistance;
				if (this._RaceManager.RegisteredRacers[i].IsPlayer)
				{
					playerIndex = i;
					break;
				}
				i++;
			}
			this.guiPos.text = "Pos   " + (playerIndex + 1).ToString() + "/" + this._RaceManager.RegisteredRacers.Count.ToString();
		}
	}

	/// <summary>
	/// Example: 75.37 seconds gives 1 minute, 15 seconds and 37 hundredths, which formats as
	/// "01:15:37". Zero or negative input returns "00:00:00". TimeSpan.Minutes drops whole hours.
	/// Any FractionDecimals other than 2 formats the same hundredths value with a one-digit minimum
	/// width.
	/// </summary>
	public string FormatTime(float TimeValue, bool ShowFraction, float FractionDecimals)
	{
		string result = "00:00:00";
		if (TimeValue > 0f)
		{
			TimeSpan timeSpan = TimeSpan.FromSeconds(TimeValue);
			float minutes = timeSpan.Minutes;
			float seconds = timeSpan.Seconds;
			float hundredths = TimeValue * 100f % 100f;
			if (ShowFraction)
			{
				if (FractionDecimals == 2f)
				{
					result = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, hundredths);
				}
				else
				{
					result = string.Format("{0:00}:{1:00}:{2:0}", minutes, seconds, hundredths);
				}
			}
			else
			{
				result = string.Format("{0:00}:{1:00}", minutes, seconds);
			}
		}
		return result;
	}
}
