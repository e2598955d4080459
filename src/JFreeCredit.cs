/*
 * Gives coins for leaving the game to YouTube. Each button records the time it was pressed and a
 * reward type, then opens a link. OnApplicationFocus checks on return how long the player was away
 * and pays if that was long enough. Buttons whose credit JAllCalls already reports as earned are
 * disabled at Start and after every return.
 */
using UnityEngine;
using UnityEngine.UI;

public class JFreeCredit : MonoBehaviour {

	public Button subscribeYT;
	public Button signInG;
	public Button signInF;
    public Button watchBtn;

	private float nativeOutTime;
	private int subscriptionCount = 0;


	private string[] youTubeVideoUrl = {
		"https://www.youtube.com/watch?v=tQqbMh_Fk4o",
		"https://www.youtube.com/watch?v=SbDHMDGfrSA",
		"https://www.youtube.com/watch?v=IwWALXVbvw8",
		"https://www.youtube.com/watch?v=jQ062bi3Ee8"
	};

	private string freeCreditType = string.Empty;


	void Start(){
		CheckCreditStuff ();
	}

	public void CheckCreditStuff(){

		if (JAllCalls.IsSignInFacebookCreditGet ()) {
			signInF.interactable = false;
		}
		if (JAllCalls.IsSignInGoogleCreditGet ()) {
			signInG.interactable = false;
		}

		if (JAllCalls.IsSubscribeChannel ()) {
			subscribeYT.interactable = false;
		}

        
	}

	public void OnYoutubeSubscribeBy(){
		freeCreditType = "YouTubeBy";
		nativeOutTime = Time.realtimeSinceStartup;
		Application.OpenURL(JAds.JAllIDS.youtubesubUrl);
	}

	public void WatchYouTubeVideo(){
		nativeOutTime = Time.realtimeSinceStartup;
		freeCreditType = "YouTubeVideo";
		// Random.Range with int bounds leaves out the upper bound, so the index runs from 0 to 3
		// over the four links.
		Application.OpenURL(youTubeVideoUrl[Random.Range(0, youTubeVideoUrl.Length)]);
	}

	void OnApplicationFocus(bool focus) {
		if (focus) {
				switch (freeCreditType) {
				case "YouTubeBy":
					// A subscribe reward needs at least 3 seconds away or one earlier attempt:
					// leaving at 10.0 and returning at 11.5 fails and raises the count, and the
					// next return pays however short it is.
					if (Time.realtimeSinceStartup >= nativeOutTime + 3 || subscriptionCount >= 1) {
						nativeOutTime = Time.realtimeSinceStartup;
					JAllCalls.SetIsSubscribeChannelTo("true");
					if(JNotification.instance){
						JNotification.instance.ToastMessage("You just rewarded 1,000 coins for subscribing our channel");
					}
						GameData.SetCoins (GameData.GetCoins () + 1000);
					freeCreditType = string.Empty;
					} else {
						subscriptionCount++;
					if(JNotification.instance){
						JNotification.instance.ToastMessage("Must subscribe to channel, Try Again");
					}
					}
					break;
				case "YouTubeVideo":
					// Needs at least 20 seconds away.
					if (Time.realtimeSinceStartup >= nativeOutTime + 20) {
						nativeOutTime = Time.realtimeSinceStartup;
					if(JNotification.instance){
						JNotification.instance.ToastMessage("You just rewarded 50 coins for subscribing our channel");
					}
						GameData.SetCoins (GameData.GetCoins () + 50);
					freeCreditType = string.Empty;
				} else {
					if(JNotification.instance){
						JNotification.instance.ToastMessage("Must watch a video, Try again");
					}
					}
					break;
				}
			
			// Cleared on every return, so after a failed attempt the button must be pressed again
			// before another return can pay.
			freeCreditType = string.Empty;
            CheckCreditStuff();

		}
	}
	
	void Update () {

	}
}
