// Stand-in for the Google Mobile Ads SDK (AdMob), an ad service: nothing is fetched, each call logs a line.
using System;

namespace GoogleMobileAds.Api;

public class AdRequest
{
	public class Builder
	{
		public AdRequest Build() => new();
	}
}

public enum AdSize { Banner }

public enum AdPosition { Top }

public class BannerView
{
	string ad;

	public BannerView(string adUnitId, AdSize size, AdPosition position) => ad = adUnitId + " at " + position;

	public void LoadAd(AdRequest request) => Console.WriteLine("AdMob banner " + ad + " loaded");

	public void Destroy() => Console.WriteLine("AdMob banner " + ad + " destroyed");
}

public class InterstitialAd
{
	string adUnitId;
	int shows;

	public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

	public void LoadAd(AdRequest request) => Console.WriteLine("AdMob interstitial " + adUnitId + " loaded");

	public void Show() => Console.WriteLine("AdMob interstitial " + adUnitId + (shows++ == 0 ? " shown" : " not loaded"));
}
