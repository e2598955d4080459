/*
 * Sends analytics hits through the SA Manager client. When useAnalytics is on, Awake starts
 * tracking, initializes Firebase analytics and sends one home page view. The public methods send
 * social, event and screen hits, and each returns early when useAnalytics is off.
 */
using UnityEngine;
using SA.Analytics.Google;
using SA.Analytics.Firebase;

public class JFirebaseAnalytics : MonoBehaviour {

    public static JFirebaseAnalytics instance;

    public bool useAnalytics = true;

	private int watchCount = 0;


	void Awake(){

		instance = this;

		if(useAnalytics) {
            
            Manager.StartTracking();
			Analytics.Init ();
			BuildEvent ();
        }
	}

	void BuildEvent(){

        Manager.Client.CreateHit(HitType.PAGEVIEW);
        Manager.Client.SetDocumentHostName(Application.identifier);
        Manager.Client.SetDocumentPath("/home");
        Manager.Client.SetDocumentTitle("homepage");
		Manager.Client.Send ();

	}


	public void SocialHit(string atPage){
		
		if(!useAnalytics){
			return;
		}

        Manager.Client.SendSocialHit("like", "facebook", "/"+atPage);

	}

	public void VideoWatched(){

		if(!useAnalytics){
			return;
		}

		watchCount++;
        // watchCount grows with each call during this run and is sent as the event value, so the
        // third rewarded video sends 3.
        Manager.Client.SendEventHit("video", "play", "Reward", watchCount, false);
		

	}

	public void UserAtPage(string atPage){

		if(!useAnalytics){
			return;
		}

        Manager.Client.SendScreenHit(atPage);

	}



}
