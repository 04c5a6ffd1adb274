// Stand-ins for the two ad services: the Heyzap SDK, and the Android ad plug-in
// com.example.googleplayplugin.playads that AndroidJavaObject reaches by that name. They show no ad;
// they report what they would do.
using UnityEngine;

public class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;
	public static void start(string publisherId, int flags) { Engine.Report("Heyzap started for " + publisherId); }
}

public class HZInterstitialAd {
	public static void fetch(string tag) { Engine.Report("Heyzap fetches interstitial " + tag); }
	public static void show(string tag) { Engine.Report("Heyzap shows interstitial " + tag); }
}

namespace com.example.googleplayplugin {
	public class playads {
		string unitId;
		public void playintads(string unitId) {
			this.unitId = unitId;
			Engine.Report("interstitial requested for " + unitId);
		}
		public bool isInterstitialLoaded() { return unitId != null; }
		public void displayInterstitial() { Engine.Report("interstitial shown for " + unitId); }
	}
}
