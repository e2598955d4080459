/*
 * Runs the menu scene. Start shows the menu ad and plays or stops music by the saved setting.
 * Every reward video ends in OnCallBackVideo, which pays according to what the last watch method
 * recorded in videoFor. Purchases, sign-ins and subscribing come back through the other callbacks,
 * which credit GameData and show a pop-up. After a video or a purchase each level button rechecks
 * its lock.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The menu scene: level select, reward videos, the store, and the credits for purchases, sign-in and
/// subscribing, each confirmed with its pop-up.
/// </summary>
public class Menu : MonoBehaviour {

	public static Menu instance;

	public AudioSource bgMusic;
	public GameObject storePanel;
	public LevelButtons[] levelButtons;
	public int totalLevels;
	public int totalPlayers;
	// Coins of the packs bought as items 4 to 8.
	public int[] coinPacks;

	/// <summary>
	/// Set by the watch methods before each video and read by OnCallBackVideo; an empty or unknown
	/// value pays nothing but still refreshes the level buttons.
	/// </summary>
	private string videoFor = string.Empty;
	/// <summary>
	/// Read only when videoFor is "Level": the level to unlock and how many videos it needs.
	/// </summary>
	private int videoLevelNo, videoWatchFor;

	void Awake(){
		instance = this;
	}

	void Start(){
		if (JAllCalls.instance) {
			JAllCalls.instance.ShowAdAt ("menu", 0.5f, 1f);
		}
		CheckBgMusic ();
	}

	public void OnLevelClick(int levelNo){
		if (GameData.IsLevelUnLock (levelNo)) {
			GameData.SetLevel (levelNo);
			SceneManager.LoadScene ("GamePlay");
		}
	}

	public void OnWatchToUnlockLevel(int levelNo, int watchFor){
		videoFor = "Level";
		videoLevelNo = levelNo;
		videoWatchFor = watchFor;
		ShowRewardVideo ();
	}

	public void WatchToGet250Coins(){
		videoFor = "Coins";
		ShowRewardVideo ();
	}

	public void WatchToGet05Gems(){
		videoFor = "Gems";
		ShowRewardVideo ();
	}

	public void ShowRewardVideo(){
		PopUpManager.instance.SetMessage (PopUpManager.TypeOfButton.retry, PopUpManager.TypeOfMessage.pleaseWait);
		JAllCalls.instance.GiveRewards ();
	}

	public void OnCallBackVideo(){
		switch (videoFor) {
		case "Coins":
			GameData.SetCoins (GameData.GetCoins () + 250);
			PopUpManager.instance.SetMessage (PopUpManager.TypeOfButton.yesNo, PopUpManager.TypeOfMessage.GetCoins_Succ);
			break;
		case "Gems":
			GameData.SetGems (GameData.GetGems () + 5);
			PopUpManager.instance.SetMessage (PopUpManager.TypeOfButton.yesNo, PopUpManager.TypeOfMessage.GetGems_Succ);
			break;
		case "Level":
			// The count builds across videos: with watchFor 3, the first two callbacks store 1 and
			// 2 and only close the pop-up, and the third stores 3 and unlocks the level.
			int watched = GameData.GetVideoWatchCount ("Level", videoLevelNo) + 1;
			GameData.SetVideoWatchCount ("Level", videoLevelNo, watched);
			if (watched >= videoWatchFor) {
				GameData.SetLevelLockTo ("true", videoLevelNo);
				PopUpManager.instance.SetMessage (PopUpManager.TypeOfButton.yesNo, PopUpManager.TypeOfMessage.levelisUnlock_Succ);
			} else {
				PopUpManager.instance.OnClosePopUP ();
			}
			break;
		}
		foreach (LevelButtons lb in levelButtons) {
			lb.CheckLock ();
		}
	}

	public void OnStoreClick(){
		storePanel.SetActive (true);
		JAllCalls.instance.InitStore ();
	}

	public void OnCallBackPurchasedItem(int itemNo){
		switch (itemNo) {
		case 1:
			PopUpManager.instance.SetMessage (PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.noAdsPurchased);
			break;
		case 2:
			for (int i = 1; i <= totalLevels; i++) {
				GameData.SetLevelLockTo ("true", i);
			}
			PopUpManager.instance.SetMessage (PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.unlockAllLevelPurchased);
			break;
		case 3:
			for (int i = 1; i <= totalPlayers; i++) {
				GameData.SetPlayerLockTo ("true", i);
			}
			PopUpManager.instance.SetMessage (PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.unlockAllPlayerPurchased);
			break;
		case 4: case 5: case 6: case 7: case 8:
			// Items 4 to 8 index coinPacks from 0, so with the menu's packs item 4 adds 500 coins
			// and item 8 adds 15000. Any other item number only refreshes the buttons.
			GameData.SetCoins (GameData.GetCoins () + coinPacks [itemNo - 4]);
			PopUpManager.instance.SetMessage (PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.purchasedCoins);
			break;
		}
		foreach (LevelButtons lb in levelButtons) {
			lb.CheckLock ();
		}
	}

	public void OnCallBackSignWithGoogle(){
		// Each sign-in credit is paid once: after the saved flag is set here, later callbacks do
		// nothing, not even show a pop-up.
		if (!JAllCalls.IsSignInGoogleCreditGet ()) {
			GameData.SetCoins (GameData.GetCoins () + 250);
			JAllCalls.SetIsSignInGoogleCreditGet ("true");
			PopUpManager.instance.SetMessage (PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.googleloginsucc);
		}
	}

	public void OnCallBackSignWithFacebook(){
		if (!JAllCalls.IsSignInFacebookCreditGet ()) {
			GameData.SetCoins (GameData.GetCoins () + 250);
			JAllCalls.SetIsSignInFacebookCreditGet ("true");
			PopUpManager.instance.SetMessage (PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.facebookloginSucc);
		}
	}

	public void CallBackOnYouTubeSubscripe(){
		GameData.SetCoins (GameData.GetCoins () + 1000);
		PopUpManager.instance.SetMessage (PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.youtubsubsSucc);
	}

	public void CallBackInvite(){
		JAllCalls.instance.ToastMessage ("Thanks for inviting your friend");
	}

	public void CheckBgMusic(){
		// Music plays only when the saved value is exactly "On"; a missing key reads as an empty
		// string and stops it. The isPlaying check keeps a repeat call from restarting the track.
		if (PlayerPrefs.GetString ("Music") == "On") {
			if (!bgMusic.isPlaying) {
				bgMusic.Play ();
			}
		} else {
			bgMusic.Stop ();
		}
	}
}
