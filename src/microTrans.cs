/*
 * Holds game-wide static state with no behaviour of its own: purchase flags, a nitro counter, race
 * and view flags, the store product ids and a list of store sku records.
 */
using UnityEngine;
using System.Collections.Generic;
public class microTrans
{
	// microtransaction variables
	public static int nitro=0;
	
	public static bool unlimitedNitro = false;
	
	public static bool unlockNext = false;
	
	public static bool unlockAll = false;
	
	public static bool disableAds = false;
	public static bool purchasingEnabled = false;
	public static int firstTime =1;
	public static bool adReady = false;
	
	public static bool pauseGame = false;
	
	public static bool resetCar = false;
	
	
	
	public static bool changeView = true;
	
	public static bool raceFinished = false;
	
	public static bool adAvailable = false;
	
	public static int lastTrackPlayed;
	

	/// <summary>
	/// Product id strings, one per purchasable item.
	/// </summary>
	public static string[] app_products = new string[]{"3_turbo", "unlimited_turbo",
													"disable_ads", "unlock_all",
													"unlock_next_level"};
	/// <summary>
	/// Starts empty; nothing in this class fills it.
	/// </summary>
	public static List<GoogleSkuInfo> skus = new List<GoogleSkuInfo>();
	
	
}
