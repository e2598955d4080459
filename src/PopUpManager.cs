/*
 * Shows one shared message popup: a caller picks a button layout and a message type, and
 * SetMessage fills the title and three description lines, rewires the yes and retry buttons to the
 * matching action, then scales the popup in. Each action handler calls into the Menu or JAllCalls
 * singleton when present and then closes the popup by scaling it back to zero. A "PopUP" or
 * "Click" sound prefab is spawned from Resources only when the Sound preference is "On".
 */
using UnityEngine;
using UnityEngine.UI;
public class PopUpManager : MonoBehaviour 
{
    /// <summary>
    /// Picks the visible button set: ok shows okGroup, yesNo shows yesNoGroup, and retry shows only
    /// the retry button.
    /// </summary>
    public enum TypeOfButton
    {
        ok,
        yesNo,
        retry
    }

    /// <summary>
    /// Selects the texts and, for some values, the yes or retry action that the private SetMessage
    /// wires up.
    /// </summary>
    public enum TypeOfMessage
    {
        levelisUnlock_Succ,
        playerIsUnlock_Succ,
        insufficentCoins,
        GetCoins_Succ,
        GetGems_Succ,
        pleaseWait,
        unlockAllLevelPurchased,
        unlockAllPlayerPurchased,
        purchasedCoins,
        noAdsPurchased,
        insufficentGems,
        facebookloginSucc,
        googleloginsucc,
        youtubsubsSucc
    }
   
    /// <summary>
    /// Set in Awake to the most recently awakened popup, so if a scene has several, only the last
    /// one is reachable here.
    /// </summary>
    public static PopUpManager instance;
    //group
    public GameObject okGroup, yesNoGroup;

    public Text titleTxt;
    public Text destTTxt, destMTxt, destBTxt;
    public Button okBtn, yesBtn, noBtn,retryBtn;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Writes the texts for tm through the out parameters, which the public overload binds to this
    /// component's own text fields, and wires at most one button action.
    /// </summary>
    void SetMessage(out Text title, out Text desT, out Text desM, out Text desB, TypeOfMessage tm)
    {
        title = titleTxt;
        desT = destTTxt;
        desB = destBTxt;
        desM = destMTxt;
       
        // Clearing first keeps listeners from earlier messages from stacking, so one press of yes
        // runs only the current action; listeners on the ok and no buttons are left untouched.
        yesBtn.onClick.RemoveAllListeners();
        retryBtn.onClick.RemoveAllListeners();
        switch (tm)
        {
            case TypeOfMessage.GetCoins_Succ:
                title.text = "AWESOME";
                desM.text = "You just reward some Coins";
                desT.text = "CONGRATULATIONS!";
                desB.text = "Would you like to get some more free Coins ?";
                // Yes leads to OnWatchToGetCoins, which asks Menu for another coin reward and then
                // closes the popup.
                yesBtn.onClick.AddListener(() => { OnWatchToGetCoins(); });
                break;
            case TypeOfMessage.facebookloginSucc:
                title.text = "AWESOME";
                desM.text = "You just reward 250 coins for first time login";
                desT.text = "CONGRATULATIONS!";
                // Login and subscription messages leave the bottom line empty and make yes simply
                // close the popup.
                desB.text = string.Empty;
                yesBtn.onClick.AddListener(() => { OnClosePopUP(); });
                break;
            case TypeOfMessage.googleloginsucc:
                title.text = "AWESOME";
                desM.text = "You just reward 250 coins for first time login";
                desT.text = "CONGRATULATIONS!";
                desB.text = string.Empty;
                yesBtn.onClick.AddListener(() => { OnClosePopUP(); });
                break;
            case TypeOfMessage.youtubsubsSucc:
                title.text = "AWESOME";
                desM.text = "You just rewarded some 1,000 coins for subscribing our channel";
                desT.text = "CONGRATULATIONS!";
                desB.text = string.Empty;
                yesBtn.onClick.AddListener(() => { OnClosePopUP(); });
                break;
            case TypeOfMessage.GetGems_Succ:
                title.text = "AWESOME";
                desM.text = "You just reward some Gems";
                desT.text = "CONGRATULATIONS!";
                desB.text = "Would you like to get some more free GEMS ?";
                yesBtn.onClick.AddListener(() => { OnWatchToGetGems(); });
                break;
            case TypeOfMessage.insufficentCoins:
                title.text = "OOPS!";
                desM.text = "You have insufficient Coins";
                desT.text = "INSUFFICIENT COINS!";
                desB.text = "Would you like to get some Coins for free or purchase ?";
                yesBtn.onClick.AddListener(() => { OnStore(); });
                break;
            case TypeOfMessage.insufficentGems:
                title.text = "OOPS!";
                desM.text = "You have insufficient Gems";
                desT.text = "INSUFFICIENT GEMS!";
                desB.text = "Would you like to get some Gems for free or purchase ?";
                yesBtn.onClick.AddListener(() => { OnStore(); });
                break;
            case TypeOfMessage.levelisUnlock_Succ:
                title.text = "AWESOME";
                desM.text = "You just unlock a new Level";
                desT.text = "CONGRATULATIONS!";
                desB.text = "Would you like to share about this with friends";
                yesBtn.onClick.AddListener(() => { OnShare(); });
                break;
            case TypeOfMessage.playerIsUnlock_Succ:
                title.text = "AWESOME";
                desM.text = "You just unlock a new Vehicle";
                desT.text = "CONGRATULATIONS!";
                desB.text = "Would you like to share about this with friends";
                yesBtn.onClick.AddListener(() => { OnShare(); });
                break;
            case TypeOfMessage.pleaseWait:
                title.text = "LOADING";
                desM.text = "If Video don’t load please click retry\n";
                desT.text = "PLEASE WAIT!";
                desB.text = string.Empty;
                // Only this message wires the retry button, which asks Menu to show the reward
                // video again while the popup stays open.
                retryBtn.onClick.AddListener(()=> {ShowRewardVideo();});
                break;
            // The four purchase confirmations set text only; after the clearing above, yes has no
            // listener from this method.
            case TypeOfMessage.unlockAllLevelPurchased:
                title.text = "AWESOME";
                desM.text = "You just unlock all Levels";
                desT.text = "CONGRATULATIONS!";
                desB.text = "Thanks for purchasing";
                break;
            case TypeOfMessage.unlockAllPlayerPurchased:
                title.text = "AWESOME";
                desM.text = "You just unlock all Vehicles";
                desT.text = "CONGRATULATIONS!";
                desB.text = "Thanks for purchasing";
                break;
            case TypeOfMessage.purchasedCoins:
                title.text = "AWESOME";
                desM.text = "Successfully get coins";
                desT.text = "CONGRATULATIONS!";
                desB.text = "Thanks for purchasing";
                break;
            case TypeOfMessage.noAdsPurchased:
                title.text = "AWESOME";
                desM.text = "Successfully purchased No Ads";
                desT.text = "CONGRATULATIONS!";
                desB.text = "Thanks for purchasing";
                break;
        }
    }

    /// <summary>
    /// Each handler calls its singleton only when that singleton exists, then always closes the
    /// popup, so the popup hides even without Menu or JAllCalls.
    /// </summary>
    void OnWatchToGetGems()
    {
        if (Menu.instance)
        {
            Menu.instance.WatchToGet05Gems();
        }
        OnClosePopUP();
    }

    void OnWatchToGetCoins()
    {
        if (Menu.instance)
        {
            Menu.instance.WatchToGet250Coins();
        }
        OnClosePopUP();
    }

    void OnShare()
    {
        if (JAllCalls.instance)
        {
            JAllCalls.instance.Share();
        }
        OnClosePopUP();
    }

    void OnStore()
    {
        if (Menu.instance)
        {
            Menu.instance.OnStoreClick();
        }
        OnClosePopUP();
    }

    /// <summary>
    /// All three layouts are hidden first so that only the one chosen by tB remains, for example a
    /// yesNo call after an ok call hides okGroup again.
    /// </summary>
    public void SetMessage(TypeOfButton tB, TypeOfMessage tm)
    {
        okGroup.SetActive(false);
        yesNoGroup.SetActive(false);
        retryBtn.gameObject.SetActive(false);
        switch (tB)
        {
            case TypeOfButton.ok:
                okGroup.SetActive(true);
                break;
            case TypeOfButton.yesNo:
                yesNoGroup.SetActive(true);
                break;
            case TypeOfButton.retry:
                retryBtn.gameObject.SetActive(true);
                break;
        }

        SetMessage(out titleTxt, out destTTxt, out destMTxt, out destBTxt, tm);
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.45, "delay", 0, "easetype", iTween.EaseType.easeOutSine));
        // Sound plays only when the stored preference is exactly "On"; a missing key reads as an
        // empty string and counts as off.
        if(PlayerPrefs.GetString("Sound") == "On" )
        {
            Instantiate(Resources.Load("PopUP"));
        }
    }

    public void OnClosePopUP()
    {
        // When the game is paused at timeScale 0, the popup is set to zero scale at once rather
        // than only through the tween below.
        if(Time.timeScale == 0)
        {            
            gameObject.transform.localScale = Vector3.zero;
        }

        iTween.ScaleTo(gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.45, "delay", 0, "easetype", iTween.EaseType.easeOutSine));
        if(PlayerPrefs.GetString("Sound") == "On" )
        {
            Instantiate(Resources.Load("Click"));
        }
    }
    /// <summary>
    /// Also the retry action for the pleaseWait message; it does nothing when no Menu instance
    /// exists.
    /// </summary>
    public void ShowRewardVideo()
    {
        if (Menu.instance)
        {
            Menu.instance.ShowRewardVideo();
        }
    }



    void Start () {
		
	}
	
	void Update () {
		
	}
}
