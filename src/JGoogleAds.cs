/*
 * Runs the AdMob controller singleton for one banner and for interstitials. InitializeAll must run
 * first. It copies the unit ids from JAds.JAllIDS and starts GoogleMobileAd if needed. It then
 * initializes the controller with the banner id, or changes the id of a controller already
 * running, and does the same for the interstitial id. The banner is created on the first
 * CreateBanner or ShowBanner and kept in a static dictionary keyed by GameObject name, which all
 * instances share.
 */
using UnityEngine;
using System.Collections.Generic;


public class JGoogleAds : MonoBehaviour
{

    public static JGoogleAds instance;

    private static Dictionary<string, GoogleMobileAdBanner> _registeredBanners = null;
    private GoogleMobileAdBanner banner;

    private string BannersUnityId = string.Empty;


    public GADBannerSize size = GADBannerSize.SMART_BANNER;
    public TextAnchor anchor = TextAnchor.LowerCenter;

    private string InterstitialUnityId = string.Empty;

    public void Awake()
    {

        instance = this;
    }

    public void InitializeAll()
    {

        BannersUnityId = JAds.JAllIDS.bannerId;
        InterstitialUnityId = JAds.JAllIDS.InterstitialAdId;

        if (!GoogleMobileAd.IsInited)
            GoogleMobileAd.Init();

        this.InitBanner();

        // Runs after InitBanner; when InitBanner's Init has left the controller initialized, this
        // only sets the interstitial unit id.
        this.InitializeInterstisial();
    }


    public void InitBanner()
    {
        if (SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.IsInited)
        {
            if (!SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.BannersUunitId.Equals(BannersUnityId))
            {
                SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.SetBannersUnitID(BannersUnityId);
            }
        }
        else
        {
            SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.Init(BannersUnityId);
        }
    }

    public void CreateBanner()
    {
        if (this.banner == null)
        {

            this.banner = SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.CreateAdBanner(this.anchor, this.size);

            // Keyed by GameObject name: a later object of the same name takes the entry over.
            JGoogleAds.registeredBanners[this.sceneBannerId] = this.banner;

            // CreateBanner turns ShowOnLoad off, so the banner loads but stays hidden until
            // ShowBanner; a banner first made by ShowBanner keeps the controller's default.
            this.banner.ShowOnLoad = false;
        }
    }

    public void ShowBanner()
    {

        if (this.banner == null)
        {
            this.banner = SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.CreateAdBanner(this.anchor, this.size);
            JGoogleAds.registeredBanners[this.sceneBannerId] = this.banner;
        }

        // A banner that is still loading is not shown here, so ShowBanner must be called again
        // after the load.
        if (this.banner != null && this.banner.IsLoaded && !this.banner.IsOnScreen)
        {
            this.banner.Show();
        }
    }

    public void HideBanner()
    {
        if (this.banner != null && this.banner.IsLoaded)
        {
            if (this.banner.IsOnScreen)
            {
                this.banner.Hide();
            }
        }
        else if (this.banner != null)
        {
            // The banner is still loading, so clearing ShowOnLoad keeps it hidden once the load
            // finishes.
            this.banner.ShowOnLoad = false;
        }
    }

    public static Dictionary<string, GoogleMobileAdBanner> registeredBanners
    {
        get
        {
            if (_registeredBanners == null)
            {
                // Created on first access and kept for the whole run, because the field is static.
                _registeredBanners = new Dictionary<string, GoogleMobileAdBanner>();
            }
            return _registeredBanners;
        }
    }

    public string sceneBannerId
    {
        get
        {
            return "banner_" + this.gameObject.name;
        }
    }


    public void InitializeInterstisial()
    {

        if (SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.IsInited)
        {
            if (!SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.InterstisialUnitId.Equals(InterstitialUnityId))
            {
                SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.SetInterstisialsUnitID(InterstitialUnityId);
            }
        }
        else
        {
            SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.Init(InterstitialUnityId);
        }

    }




    public void ShowInterstitialAd()
    {

        SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.StartInterstitialAd();
    }



}
