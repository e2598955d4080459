using UnityEngine;

/// <summary>
/// Shows and hides the cross-promotion panels of the ad manager, and the free-credit panel of the
/// current scene.
/// </summary>
public class JAdsHandler : MonoBehaviour {

	public static JAdsHandler instance;

	public GameObject cBanner, bigAd, moreGames, exitPage, exitPage2;

	void Awake(){
		instance = this;
	}

	public void ShowCBannerAds(){
		cBanner.SetActive (true);
	}

	public void ShowCBigAds(){
		bigAd.SetActive (true);
	}

	public void ShowMoreGame(){
		moreGames.SetActive (true);
	}

	public void ShowExitPage(){
		exitPage.SetActive (true);
	}

	public void ShowExitPage2(){
		exitPage2.SetActive (true);
	}

	public void ShowFreeCredit(){
		SetFreeCreditActive (true);
	}

	public void HideAll(){
		cBanner.SetActive (false);
		bigAd.SetActive (false);
		moreGames.SetActive (false);
		exitPage.SetActive (false);
		exitPage2.SetActive (false);
		SetFreeCreditActive (false);
	}

	// The free-credit panel belongs to the current scene, so it is looked up, hidden or not.
	void SetFreeCreditActive(bool active){
		JFreeCredit freeCredit = FindObjectOfType<JFreeCredit> (true);
		if (freeCredit) {
			freeCredit.gameObject.SetActive (active);
		}
	}
}
