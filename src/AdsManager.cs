/*
 * Wraps Google Mobile Ads banner and interstitial ads behind a static Instance set in Awake. Start
 * requests an interstitial and then a top banner. Each interstitial show immediately requests a
 * fresh one, so the next call has an ad loading. The banner lives in a static field, so a new
 * request destroys whichever banner existed before, even one made by an earlier instance.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class AdsManager : MonoBehaviour
{

    #region Public Declearations
    public static AdsManager Instance;
    #endregion
    #region Private Declearations
    private InterstitialAd interstitial;
    private static BannerView bannerView;
    private string adMobBannerID = "ca-app-pub-0000000000000000/0000000000";
    private string adMobInterstitialID = "ca-app-pub-0000000000000000/1111111111";
    #endregion

    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // The interstitial is requested here. ShowAdMobIntertitial needs this to have run,
        // because interstitial is null before it.
        LoadAdMobIntertitial();


        ShowAdMobBaner();
      



    }
    public void ShowAdMobBaner()
    {
        RequestBanner();
        Debug.Log("banner is working  ");
    }
    public void LoadAdMobIntertitial()
    {
        RequestInterstitial();
        Debug.Log("button is working fine, there should be interstitial ");
    }
    public void ShowAdMobIntertitial()
    {
        interstitial.Show();
        // The new request overwrites the field, so the next ShowAdMobIntertitial call shows this
        // newly loaded ad instead of the one just shown.
        RequestInterstitial();

    }
    private void RequestBanner()
    {

        bannerView?.Destroy();
        bannerView = new BannerView(adMobBannerID, AdSize.Banner, AdPosition.Top);

        AdRequest request = new AdRequest.Builder().Build();

        bannerView.LoadAd(request);


    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(adMobInterstitialID);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }

}
