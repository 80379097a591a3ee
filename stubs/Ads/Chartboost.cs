// Stand-in for the Chartboost ads SDK (a service that is not rebuilt): nothing is shown; each call
// logs one line, and an interstitial shows only once after it was cached.
using UnityEngine;

namespace ChartboostSDK {

	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation ();

		public override string ToString () { return "Default"; }
	}

	public static class Chartboost {
		static bool cached;

		static Chartboost () { Engine.reset += () => cached = false; }

		public static void cacheInterstitial (CBLocation location) {
			cached = true;
			Debug.Log ("Chartboost.cacheInterstitial " + location);
		}
		public static void showInterstitial (CBLocation location) {
			Debug.Log ("Chartboost.showInterstitial " + location + (cached ? ": shown" : ": none cached"));
			cached = false;
		}
	}
}
