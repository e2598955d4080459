/*
 * Gives UI and game scripts one place to call sign-in, leaderboards, sharing, analytics, ads,
 * purchases and toasts. Most methods first check that the target singleton exists and otherwise do
 * nothing or return false or null, so a scene without a service keeps running. Results come back
 * through the CallBack* methods, which forward to Menu.instance and, for YouTube,
 * GameManager.instance. A few yes/no flags are kept in PlayerPrefs as the string "true". The
 * YouTube subscribe reward is judged by how long the app stayed in the background, using
 * nativeOutTime and freeCreditType shared between the click handlers and OnApplicationFocus.
 */
using UnityEngine;
using System.Collections;
using SA.Common.Pattern;
using JAds;
public class JAllCalls : MonoBehaviour {
	/// <summary>
	/// Set in Awake; the last JAllCalls to wake replaces any earlier one.
	/// </summary>
	public static JAllCalls instance;

	#region GoogleServices
	public void SignInGoogle(){
		if (JGameServices.instance) {
			JGameServices.instance.SignIn ();
		}
	}
	public bool IsConnectedWithGoogle(){
		if (JGameServices.instance) {
			return JGameServices.instance.IsConnected ();
		}
		return false;
	}
	public void CallBackSignInGoogle(){
		if (Menu.instance) {
			Menu.instance.OnCallBackSignWithGoogle ();
		}
	}
	public void SignOutGoogle(){
		if (JGameServices.instance) {
			JGameServices.instance.SignOut ();
		}
	}
	public void ShowLeaderboard(){
		if (JGameServices.instance) {
			JGameServices.instance.ShowLeaderBoard ();
		}
	}
	public void ShowAchivements(){
		if (JGameServices.instance) {
			JGameServices.instance.ShowAchivements ();
		}
	}
	public void SubmitScore(int _score){
		if (JGameServices.instance) {
			JGameServices.instance.SubmitScore (_score);
		}
	}
	public void UnlockAchivments(int n){
		if (JGameServices.instance) {
			JGameServices.instance.UnlockAchivements (n);
		}
	}
	public void ResetAllAchivements(){
		if (JGameServices.instance) {
			JGameServices.instance.ResetAllAchivements ();
		}
	}
	public void ShowGPlus(){
		if (JGameServices.instance) {
			JGameServices.instance.ShowGPlus ();
		}
	}
	public void HideGPlus(){
		if (JGameServices.instance) {
			JGameServices.instance.HideGplus ();
		}
	}
	/// <summary>
	/// Uses the same placement as JAdController.CreatesAds: 0.5% of the width from the left and 90%
	/// down the screen.
	/// </summary>
	public void SetGPlus(){
		float xval = Screen.width * 0.005f;
		float yval = Screen.height * 0.9f;
		if (JGameServices.instance) {
			JGameServices.instance.SetGPlus (xval, yval);
		}
	}
	public void SetGPlus(float x,float y){
		if (JGameServices.instance) {
			JGameServices.instance.SetGPlus (x,y);
		}
	}
	#endregion

	#region Facebook
	public void InitFacebook(){
		if (JFacebook.instance) {
			JFacebook.instance.OnInit ();
		}
	}
	public void SignInFacebook(){
		if (JFacebook.instance) {
			JFacebook.instance.SignIn ();
		}
	}
	public void SignOutFacebook(){
		if (JFacebook.instance) {
			JFacebook.instance.SignOut ();
		}
	}
	/// <summary>
	/// When not logged in this only starts sign-in, so posting takes a second Share call after
	/// login. Login state comes from the SPFacebook singleton, not from JFacebook.
	/// </summary>
	public void Share(){
		if (JFacebook.instance) {
			if (!Singleton<SPFacebook>.Instance.IsLoggedIn) {
				JFacebook.instance.SignIn ();
			} else {
				JFacebook.instance.PostMsg ();
			}
		}
	}
	public Sprite GetFbProfileImage(){
		if (JFacebook.instance) {
			return JFacebook.instance._UserProfileImage;
		}
		return null;
	}
	public void GetUserData(){
		if (JFacebook.instance) {
			JFacebook.instance.LoadUserData ();
		}
	}
	public void LoadFriendsApps(){
		if (JFacebook.instance) {
			JFacebook.instance.LoadFriendsInfo (5);
		}
	}
	public void GetFriendList(){
		if (JFacebook.instance) {
			JFacebook.instance.GetFriendsList ();
		}
	}
	public void OnInviteFriends(){
		if (JFacebook.instance) {
			JFacebook.instance.InviteToPlayTheGame();
		}
	}
	public void CallBackOnInviteSucc(){
		if (Menu.instance) {
			Menu.instance.CallBackInvite ();
		}
	}
	/// <summary>
	/// Logs the tap only if analytics exists, but opens the page either way.
	/// </summary>
	public void LikeFBPage(){
		if (JFirebaseAnalytics.instance) {
			JFirebaseAnalytics.instance.SocialHit("Button");
		}
		Application.OpenURL (JAllIDS.facebookPage);
	}
	public bool IsConnectedWithFacebook(){
		// Unlike the other Facebook calls, this reads the SPFacebook singleton without checking
		// JFacebook.instance.
		return Singleton<SPFacebook>.Instance.IsLoggedIn;
	}
	public void CallBackSignInFacebook(){
		if (Menu.instance) {
			Menu.instance.OnCallBackSignWithFacebook ();
		}
	}
	#endregion
	public void SendAnalyticsUserAt(string page){
		if (JFirebaseAnalytics.instance) {
			JFirebaseAnalytics.instance.UserAtPage (page);
		}
	}
	public void ShowCSmallBanner(){
		if (JAdsHandler.instance) {
			JAdsHandler.instance.ShowCBannerAds ();
		}
	}

	public void ShowBigAd()
	{
		if (JAdsHandler.instance) {
			JAdsHandler.instance.ShowCBigAds ();
		}
		
	}
		
	public void ShowMoreGames(){
		if (JAdsHandler.instance) {
			JAdsHandler.instance.ShowMoreGame ();
		}
	}
	public void HideAll(){
		if (JAdsHandler.instance) {
			JAdsHandler.instance.HideAll ();
		}
	}
	public void ShowExitPage(){
		if (JAdsHandler.instance) {
			JAdsHandler.instance.ShowExitPage();
		}
	}
	public void ShowExitPage2(){
		if (JAdsHandler.instance) {
			JAdsHandler.instance.ShowExitPage2();
		}
	}
	public void OnRate(){
		Application.OpenURL ("market://details?id=" + Application.identifier);
	}
	/// <summary>
	/// xval and yval are delay bounds in seconds, not positions: ShowAdAt("menu", 2, 5) waits a
	/// random 2–5 seconds, then asks JAdController.ShowAd for menu, which applies its own checks
	/// and timers.
	/// </summary>
	public void ShowAdAt(string at,float xval,float yval){
		StartCoroutine (ShowAd (at, xval, yval));
	}
	public void ShowDirectAds(){
		if (JAdController.instance) {
			JAdController.instance.ShowDirectAds ();
		}
	}
	IEnumerator ShowAd(string at, float xval, float yval){
		yield return new WaitForSeconds (Random.Range(xval,yval));
		if (JAdController.instance) {
			JAdController.instance.ShowAd (at);
		}
	}
	public void ShowBanner(){
		if (JAdController.instance) {
			JAdController.instance.ShowBanner ();
		}
	}
	public void HideBanner(){
		if (JAdController.instance) {
			JAdController.instance.HideBanner ();
		}
	}
	public void GiveRewards(){
		// In the editor the JUnityAds test reward is given first, and JAdController.GiveRewards
		// still runs after it.
		if (Application.isEditor) {
			JUnityAds.instance.GiveSomeReward ();
		}
		if (JAdController.instance) {
			JAdController.instance.GiveRewards ();
		}
	}
	public void PurchaseItem(string id){
		if (JInApp.instance) {
			JInApp.instance.PurchaseItem (id);
		}
	}
	/// <summary>
	/// Reports false when no JAdController exists, even though the flag itself is static.
	/// </summary>
	public bool IsAdsDisable(){
		if (JAdController.instance) {
			return JAdController.IsAdsdisable;
		}
		return false;
	}
	public void PurchaseItem(int no){
		if (JInApp.instance) {
			JInApp.instance.PurchaseItem (no);
		}
	}
	public void CallBackItemPurchased(int _itemNo){
		// Item 1 also stores the no-ads flag before the menu hears about the purchase; other items
		// only notify the menu.
		if (_itemNo == 1) {
			if (JAdController.instance) {
				JAdController.instance.NoAdsPurchasedSucc ();
			}
		}
		if (Menu.instance) {
			Menu.instance.OnCallBackPurchasedItem (_itemNo);
		}
	}
	/// <summary>
	/// Set before the JInApp check, so only the first InitStore call on this object tries; if
	/// JInApp.instance was missing then, later calls do nothing.
	/// </summary>
	bool isInitializeStore;
	public void InitStore(){
		if (isInitializeStore) {
			return;
		}
		isInitializeStore = true;
		if (JInApp.instance) {
			JInApp.instance.InitializeStore ();
		}
	}
	public void RestorePurchases(){
		if (JInApp.instance) {
			JInApp.instance.RestorePurchases ();
		}
	}
	// Use this for initialization
	void Awake(){
		instance = this;
	}
	public void ShowFreeCredit(){
		if (JAdsHandler.instance) {
			JAdsHandler.instance.ShowFreeCredit ();
		}
	}
	/// <summary>
	/// Only the exact string "true" counts; any other stored value, or none, reads as false. The
	/// two credit flags below follow the same rule.
	/// </summary>
	public static bool IsSubscribeChannel(){
		if (PlayerPrefs.GetString ("IsSubscribeChannel") == "true") {
			return true;
		}
		return false;
	}
	public static void SetIsSubscribeChannelTo(string _val){
		PlayerPrefs.SetString ("IsSubscribeChannel", _val);
	}
	public static bool IsSignInGoogleCreditGet(){
		if (PlayerPrefs.GetString ("IsSignInGoogleCreditGet") == "true") {
			return true;
		}
		return false;
	}
	public static void SetIsSignInGoogleCreditGet(string _val){
		PlayerPrefs.SetString ("IsSignInGoogleCreditGet", _val);
	}
	public static bool IsSignInFacebookCreditGet(){
		if (PlayerPrefs.GetString ("IsSignInFacebookCreditGet") == "true") {
			return true;
		}
		return false;
	}
	public static void SetIsSignInFacebookCreditGet(string _val){
		PlayerPrefs.SetString ("IsSignInFacebookCreditGet", _val);
	}

	/// <summary>
	/// realtimeSinceStartup at the moment the user was sent to the subscribe page;
	/// OnApplicationFocus measures the time away from it.
	/// </summary>
	float nativeOutTime;
	/// <summary>
	/// Tells OnApplicationFocus which reward flow a returning focus belongs to: YouTube, YouTubeBy,
	/// or empty for none.
	/// </summary>
	string freeCreditType=string.Empty;

	#region Youtube And Need APP
	public void OnYoutubeSubscribeBy(){
		nativeOutTime = Time.realtimeSinceStartup;
		freeCreditType = "YouTubeBy";
		Application.OpenURL (JAllIDS.youtubesubUrl);
	}
	public void OnYoutubeSubscribeClick(){
		nativeOutTime = Time.realtimeSinceStartup;
		freeCreditType = "YouTube";
		Application.OpenURL (JAllIDS.youtubesubUrl);
	}
	/// <summary>
	/// Counts early returns across both flows; the second one in a row is treated as subscribed.
	/// </summary>
	int subscriptionCount;
	/// <summary>
	/// On regaining focus, being away at least 3 seconds of real time counts as subscribing:
	/// leaving at 50.0 and returning at 52.1 fails, and returning at 53.0 succeeds. freeCreditType
	/// is cleared after every focus gain, so each attempt needs a new click.
	/// </summary>
	void OnApplicationFocus(bool focus){
		if (focus) {
			switch (freeCreditType) {
			case "YouTube":
				// Success marks the channel subscribed and notifies Menu and GameManager, with no
				// coins.
				if (Time.realtimeSinceStartup >= nativeOutTime + 3) {
					nativeOutTime = Time.realtimeSinceStartup;
					SetIsSubscribeChannelTo ("true");
					if (Menu.instance) {
						Menu.instance.CallBackOnYouTubeSubscripe ();
					}
					if (GameManager.instance) {
						GameManager.instance.CallBackOnYouTubeSubscripe ();
					}
					freeCreditType=string.Empty;
				} else {
					// On the first early return the count is 0, so only the toast shows and the
					// count becomes 1. A second early return finds 1, marks the channel
					// subscribed, resets the count, still shows the toast and leaves the count at
					// 1.
					if (subscriptionCount >= 1) {
						SetSubscriptionOnOverCount ();
						subscriptionCount=0;
					}
					if (JNotification.instance) {
						JNotification.instance.ToastMessage ("Must subscribe to channel, Try Again");
					}
					subscriptionCount++;
				}
				break;
			case "YouTubeBy":
				// Same timing rule, but success adds 1,000 coins and does not notify Menu or
				// GameManager.
				if (Time.realtimeSinceStartup >= nativeOutTime + 3) {
					nativeOutTime = Time.realtimeSinceStartup;
					if (JNotification.instance) {
						JNotification.instance.ToastMessage ("You just rewarded 1,000 coins for subscribing our channel");
					}
					GameData.SetCoins(GameData.GetCoins()+1000);
					SetIsSubscribeChannelTo ("true");
					freeCreditType=string.Empty;
				} else {
					// Here the over-count path marks the channel subscribed but adds no coins.
					if (subscriptionCount >= 1) {
						SetSubscriptionOnOverCount ();
						subscriptionCount=0;
					}
					subscriptionCount++;
					if (JNotification.instance) {
						JNotification.instance.ToastMessage ("Must subscribe to channel, Try Again");
					}
				}
				break;
			}
			freeCreditType = string.Empty;
		}
	}
	/// <summary>
	/// Grants the subscribed state without the 3-second check and tells Menu and GameManager.
	/// </summary>
	void SetSubscriptionOnOverCount(){
		SetIsSubscribeChannelTo ("true");
		if (Menu.instance) {
			Menu.instance.CallBackOnYouTubeSubscripe ();
		}
		if (GameManager.instance) {
			GameManager.instance.CallBackOnYouTubeSubscripe ();
		}
	}
	public void ToastMessage(string msg){
		if (JNotification.instance) {
			JNotification.instance.ToastMessage (msg);
		}
	}
	#endregion
}
