// Stand-in for the ad script (a Google AdMob wrapper): no ad network here. The banner and the
// interstitial request are printed, and no interstitial is ever loaded.
using System;

public class SimpleGoogleAdmobScript {
	public static readonly SimpleGoogleAdmobScript Instance = new SimpleGoogleAdmobScript ();

	public void ShowBanner () { Console.WriteLine ("Ads: banner shown"); }

	public void LoadInterstitial () { Console.WriteLine ("Ads: interstitial requested"); }

	public bool IsInterstitialLoaded () { return false; }

	public void ShowInterstitial () { Console.WriteLine ("Ads: interstitial shown"); }
}
