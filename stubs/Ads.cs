// Stand-in for the ad services (interstitials, video ads, AdMob banners): each call prints what it
// would show and does nothing else.
using UnityEngine;

public class AdsController {
	public static AdsController instance = new AdsController ();
	public void ShowIntertestial () { Debug.Log ("ad: interstitial"); }
}

public class UnityAdsHelper {
	public static UnityAdsHelper instance = new UnityAdsHelper ();
	public void ShowAd () { Debug.Log ("ad: video"); }
}

public class AdmobScript {
	public static AdmobScript instance = new AdmobScript ();
	public void HideBannerView () { Debug.Log ("ad: banner hidden"); }
	public void ShowInterstital () { Debug.Log ("ad: interstitial"); }
}
