// Stand-in for the ad services (an interstitial and a video ad), which are not rebuilt: no ad is
// shown or loaded.
using System.Collections;

public class AdsTest {
	public static IEnumerator displayunityads() { yield break; }
}

public class AdmobAd {
	static AdmobAd instance = new AdmobAd();
	public static AdmobAd Instance() { return instance; }
	public void LoadInterstitialAd(bool show) { }
}
