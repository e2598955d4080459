/*
 * Wraps Unity Ads with a rewarded path and a plain path that share the "rewardedVideo" zone but
 * use different result callbacks. Only a Finished result on the rewarded path calls
 * OnCallBackVideo. If the SDK is not initialized, either show call only initializes and returns,
 * so the first call shows nothing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class JUnityAds : MonoBehaviour {

	public static JUnityAds instance;

	private bool isInitialized = false;
	private bool isRewarded = false;

	string zoneId = "rewardedVideo";
	
	private string gameId = string.Empty;
	
	
	void Awake(){
		instance = this;
	}
	
	public void Initialize () {
		
		gameId = JAds.JAllIDS.unityId;
		
		if(Advertisement.isSupported){
			isInitialized = true;
			Advertisement.Initialize(gameId);
		}
	}

	public bool isReadyAds(){
		return Advertisement.IsReady ();
	}

	/// <summary>
	/// Hands the reward to JHeyZap, not to Unity Ads.
	/// </summary>
	public void GiveRewards(){
		isRewarded = true;
		JHeyZap.instance.GiveRewards();
	}
	
	public void GiveRewardsByUnity(){
		if (!isInitialized) {
			Initialize();
			return;
		}
		isRewarded = true;
		
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResults;
		// Readiness is read before Show so JAllCalls can show a direct ad when no Unity ad was
		// ready.
		bool isReady = Advertisement.IsReady ();
		Advertisement.Show(zoneId, options);
		if (!isReady && JAllCalls.instance) {
			JAllCalls.instance.ShowDirectAds();
		}

	}

	public void ShowAds(){
		if (!isInitialized) {
			Initialize();
			return;
		}
		isRewarded = false;

		if (Advertisement.IsReady ()) {
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResultsJustAds;
			Advertisement.Show(zoneId, options);
		} else if(JAllCalls.instance){
			JAllCalls.instance.ShowDirectAds();
		}
	}

	IEnumerator ShowAd(string at, float xval, float yval)
	{
		yield return new WaitForSeconds (Random.Range(xval, yval));
	}

	void HandleShowResultsJustAds(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			break;
		case ShowResult.Skipped:

			break;
		case ShowResult.Failed:

			break;
		}
	}
	
	void HandleShowResults(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			GiveSomeReward();
			break;
			
		case ShowResult.Skipped:
			
			break;
			
		case ShowResult.Failed:
			
			break;
		}
	}
	
	public void GiveSomeReward(){
		// Each receiver is checked with Unity's object-to-bool test, so whichever scene object is
		// missing is skipped.
		if(Menu.instance){
			Menu.instance.OnCallBackVideo();
		}
		if (GameManager.instance) {
			GameManager.instance.OnCallBackVideo ();
		}
	}

	
}
