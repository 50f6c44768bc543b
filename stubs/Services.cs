// Stand-ins for the outside services the game calls, none of which can be had here: the FOG web API
// (opens a page), analytics (a sent hit is recorded, nothing leaves the machine), the ad networks
// (plain: no ad ever arrives), billing (GoogleSkuInfo, only a type) and the packages whose types the
// scripts name but never call (JSONObject, KGFMessageList, SmartAssembly, AppAdvisory).
using System.Collections;
using UnityEngine;

namespace FOG
{
	public static class API
	{
		public static void GoToExternalURL(string url)
		{
			Application.OpenURL(url);
		}
	}
}

public static class Analytics
{
	public static GoogleUniversalAnalytics gua = new GoogleUniversalAnalytics();
}

public class GoogleUniversalAnalytics
{
	public enum HitType
	{
		Event
	}

	private string hit;

	public void beginHit(HitType type) { hit = type.ToString(); }
	public void addEventCategory(string category) { hit += " category=" + category; }
	public void addScreenName(string screenName) { hit += " screen=" + screenName; }
	public void addSessionControl(bool start) { hit += start ? " session=start" : ""; }
	public void sendHit() { Host.Events.Add("analytics hit: " + hit); }
	public void sendAppScreenHit(string screenName) { Host.Events.Add("analytics hit: ScreenView screen=" + screenName); }
}

public class AdmobAd
{
	private static readonly AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance() { return instance; }
	public void ShowInterstitialAd() { }
	public void LoadInterstitialAd(bool isTesting) { }
}

/// <summary>The ad network's events; only the network raises them, and here it never does.</summary>
public static class AdmobAdAgent
{
	public static System.Action OnAdShown;
	public static System.Action OnPresentScreenInterstitial;
	public static System.Action OnDismissScreenInterstitial;
	public static System.Action OnReceiveAdInterstitial;
	public static System.Action<string> OnFailedToReceiveAdInterstitial;
}

namespace AdmobAdLib
{
	/// <summary>Holds the namespace me.cs uses.</summary>
	internal static class Namespace
	{
	}
}

/// <summary>The in-house ad service: asks for adverts that never arrive.</summary>
public class iasObject
{
	public static iasObject ias = new iasObject();
	public static int getIterator;

	public Texture2D LoadedAdTexture;
	public AdInfo LoadedAdInfo = new AdInfo();

	public class AdInfo
	{
		public string Description = string.Empty;
	}

	public IEnumerator GetAdvert(MELRATEC.Enums.AdSize size) { yield break; }
	public IEnumerator GetAdvert(FOG2.Enums.AdSize size) { yield break; }
	public IEnumerator GetAdvert(int iterator, MELRATEC.Enums.AdSize size) { yield break; }
	public void HideAd() { }
}

namespace MELRATEC.Enums
{
	public enum AdSize
	{
		Banner,
		Square
	}
}

namespace FOG2.Enums
{
	public enum AdSize
	{
		large
	}
}

public class GoogleSkuInfo
{
}

public class JSONObject
{
}

public class KGFMessageList
{
}

namespace SmartAssembly.Attributes
{
	public class DoNotObfuscateAttribute : System.Attribute
	{
	}
}

namespace AppAdvisory.Easyflow
{
	/// <summary>Holds the namespace GUIAddToSiteButton uses.</summary>
	internal static class Namespace
	{
	}
}

namespace AppAdvisory.Easyflow.Demos
{
	/// <summary>Holds the namespace GUIAddToSiteButton uses.</summary>
	internal static class Namespace
	{
	}
}
