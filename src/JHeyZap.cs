/*
 * Wraps the Heyzap SDK for interstitials, banners and incentivized video, falling back to
 * JUnityAds when Heyzap has not been started or has no ad. Initialize starts the SDK with
 * JAds.JAllIDS.HeyId, sets the isInitialize flag that most methods check first, and installs
 * listenerIncentive. The static isForRewarded flag is set when GiveRewards shows a video. It
 * decides whether a completed video pays through JUnityAds.GiveSomeReward.
 */
using UnityEngine;
using Heyzap;

public class JHeyZap : MonoBehaviour {

    public static JHeyZap instance;

    private bool isInitialize = false;

    private Heyzap.HZBannerShowOptions showOptions;
    private Heyzap.HZShowOptions showOptionsIncentive;

    public static bool isForRewarded = false;

    private static HZIncentivizedAd.AdDisplayListener hd;
    
    /// <summary>
    /// The flag is read and then cleared on each completed video, so a video started by
    /// ShowVideoAd, which sets it false, pays nothing.
    /// </summary>
    HZIncentivizedAd.AdDisplayListener listenerIncentive = delegate(string adState, string adTag) {
        
        if (adState.Equals("incentivized_result_complete")) {
            // The user has watched the entire video and should be given a reward.
            if (isForRewarded)
            {
                JUnityAds.instance.GiveSomeReward();
            }
            isForRewarded = false;
        }
        if (adState.Equals("incentivized_result_incomplete")){
            // The user did not watch the entire video and should not be given a reward.
        }
    };

    void Awake()
    {
        instance = this;

    }


    public void Initialize()
    {
        isInitialize = true;
        HeyzapAds.Start(JAds.JAllIDS.HeyId, HeyzapAds.FLAG_NO_OPTIONS);

        AddListener();
    }

    void AddListener()
    {
        HZIncentivizedAd.SetDisplayListener(listenerIncentive);
    }

    public void ShowSuit()
    {
        HeyzapAds.ShowMediationTestSuite();
    }

    public void ShowFullAd()
    {
        if (!isInitialize)
            return;
        HZInterstitialAd.Show();
    }

    public void CreateBanner()
    {
        if (!isInitialize)
            return;
        showOptions = new HZBannerShowOptions();
        // This only builds the options; ShowBanner passes whatever the last CreateBanner built.
        showOptions.Position = HZBannerShowOptions.POSITION_TOP;
    }

    public void HideBanner()
    {
        if (!isInitialize)
            return;
        HZBannerAd.Hide();
    }

    public void ShowBanner()
    {
        if (!isInitialize)
            return;
        HZBannerAd.ShowWithOptions(showOptions);
    }

    public void ShowChartBoost()
    {
    }
    
    public void FetchAd()
    {
        if (!isInitialize)
            return;
        // Fetches the post-level ad whose availability GiveRewards and ShowVideoAd check before
        // showing.
        HZInterstitialAd.Fetch("post-level");
    }
    
    private void GiveSomeReward()
    {
        if (!isInitialize)
        {
            JUnityAds.instance.GiveRewardsByUnity();
            return;
        }
        JUnityAds.instance.GiveSomeReward();
    }
    
    public void GiveRewards()
    {
        if (!isInitialize)
        {
            JUnityAds.instance.GiveRewardsByUnity();
            return;
        }

        // When no post-level ad is available, the reward is given at once through JUnityAds.
        if (HZInterstitialAd.IsAvailable("post-level"))
        {
            HZIncentivizedShowOptions options2 = new HZIncentivizedShowOptions();
            options2.Tag = "post-level";
            HZIncentivizedAd.ShowWithOptions(options2);
            // Set after ShowWithOptions returns; the listener pays only if the flag is still true
            // when the complete state arrives.
            isForRewarded = true;
        }
        else
        {
            //Rewards to the player
            JUnityAds.instance.GiveRewardsByUnity();
        }
    }
    
    public void ShowVideoAd()
    {
        if (!isInitialize)
        {
            JUnityAds.instance.GiveRewardsByUnity();
            return;
        }

        // With no ad available, ShowVideoAd does nothing, unlike GiveRewards, which pays anyway.
        if (HZInterstitialAd.IsAvailable("post-level"))
        {
            HZIncentivizedShowOptions options2 = new HZIncentivizedShowOptions();
            options2.Tag = "post-level";
            HZIncentivizedAd.ShowWithOptions(options2);
            isForRewarded = false;
        }
    }


    void Update()
    {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!isInitialize)
                return;
            // On Escape, the SDK gets the back press once it has been initialized; its return
            // value changes nothing else here.
            if (HeyzapAds.OnBackPressed())
            {
                return;
            }
        }
    }
    

}
