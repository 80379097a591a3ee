// Stand-in for the Google Mobile Ads SDK and the project's ad helpers built on it (services that are
// not rebuilt): nothing is requested or shown; each call logs one line, and an interstitial shows
// only once after it was requested.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {

	public static class MobileAds {
		public static void Initialize (string appId) { Debug.Log ("MobileAds.Initialize " + appId); }
	}

	public class AdRequest { }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }
}

public static class GoogleMobileAdsDemoScript {
	static bool requested;

	static GoogleMobileAdsDemoScript () { Engine.reset += () => requested = false; }

	public static void RequestBanner () { Debug.Log ("GoogleMobileAdsDemoScript.RequestBanner"); }
	public static void RequestInterstitial () {
		requested = true;
		Debug.Log ("GoogleMobileAdsDemoScript.RequestInterstitial");
	}
	public static void ShowInterstitial () {
		Debug.Log ("GoogleMobileAdsDemoScript.ShowInterstitial" + (requested ? ": shown" : ": none requested"));
		requested = false;
	}
}

public static class AdNetworkID_Android {
	public static string appId = "test-app-id";
}

public static class AdNetwork {
	public static void moreAppsLink () { Debug.Log ("AdNetwork.moreAppsLink"); }
	public static void SendFeedbackMail () { Debug.Log ("AdNetwork.SendFeedbackMail"); }
}
