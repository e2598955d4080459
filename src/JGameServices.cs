/*
 * Wraps the Google Play plugin singletons for sign-in, achievements, one leaderboard and a native
 * plus button. Start subscribes to connection results, so a successful sign-in is passed on to
 * JAllCalls. When not connected, ShowAchivements and ShowLeaderBoard start a sign-in instead.
 * Otherwise they attach a handler that removes itself when loading ends, then open the native UI.
 * Achievements are unlocked by index into ACHID, and scores go to LEADERBOARD_ID.
 */
using UnityEngine;


public class JGameServices : MonoBehaviour
{

    public static JGameServices instance;
    
	private const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
    private const string LEADERBOARD_NAME = "leaderboard_best_construction_player";
	private AN_PlusButton PlusButton;

    /// <summary>
    /// Seven entries, indexed by UnlockAchivements; indexes 4, 5 and 6 hold the same id, so each of
    /// them unlocks the same achievement.
    /// </summary>
    private string[] ACHID = new string[]{
        "YOUR_ACHIEVEMENT_ID_1", "YOUR_ACHIEVEMENT_ID_2", "YOUR_ACHIEVEMENT_ID_3", "YOUR_ACHIEVEMENT_ID_4", "YOUR_ACHIEVEMENT_ID_5",
        "YOUR_ACHIEVEMENT_ID_5", "YOUR_ACHIEVEMENT_ID_5"
    };

	private string PlusUrl = string.Empty;

	void Awake(){
		// The store page URL is built here for the plus button that SetGPlus creates.
		PlusUrl = "https://play.google.com/store/apps/details?id=" + Application.identifier;
		instance = this;
	}

    void Start()
    {
		// Unsubscribed in OnDestroy; while a second instance lives, it also receives the connection
		// results.
		GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;   
	}

	void OnDestroy()
	{
		GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
	}

	public bool IsConnected(){

		if (!GooglePlayConnection.CheckState ()) {
			return false;
		}

		return true;
	}

    public void SignIn()
    {

		// The outcome arrives later through ActionConnectionResultReceived rather than as a return
		// value.
		SA.Common.Pattern.Singleton<GooglePlayConnection>.Instance.Connect ();

    }

    public void SignOut()
    {

		SA.Common.Pattern.Singleton<GooglePlayConnection>.Instance.Disconnect ();


    }

    public void ShowAchivements()
    {
        if (!GooglePlayConnection.CheckState())
        {
			SignIn ();
            return;
        }

        // Each call adds one subscription, which removes itself when the loaded event fires.
        GooglePlayManager.ActionAchievementsLoaded += OnAchivmentsLoaded;
		SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
    }

    public void UnlockAchivements(int Ach_Index)
    {

        // Indexes at or past ACHID.Length are skipped without error, so only 0 to 6 unlock
        // anything.
        if (Ach_Index < ACHID.Length)
        {
			SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById(ACHID[Ach_Index]);
        }

    }

    public void ResetAllAchivements()
    {
        SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.ResetAllAchievements();
    }

    public void ShowLeaderBoard()
    {
        
		if (!GooglePlayConnection.CheckState())
		{
			SignIn ();
			return;
		}
        GooglePlayManager.ActionLeaderboardsLoaded += OnLeaderBoardsLoaded;
		SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
    }

    public void SubmitScore(int _score)
    {
		SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.SubmitScoreById(LEADERBOARD_ID, _score, string.Empty);
    }

	public void SetGPlus(float x, float y){

		// The native button is created on the first call and placed again on later ones; it starts
		// hidden, and ShowGPlus must be called to show it.
		if (PlusButton == null)
			PlusButton = new AN_PlusButton (PlusUrl, AN_PlusBtnSize.SIZE_STANDARD, AN_PlusBtnAnnotation.ANNOTATION_BUBBLE);
		PlusButton.SetGravity (TextAnchor.UpperLeft);
		// Coordinates are cut to int, so 12.9 becomes 12, measured from the upper-left anchor set
		// just above.
		PlusButton.SetPosition ((int)x, (int)y);
		PlusButton.Hide();

	}

	public void ShowGPlus(){

		if(PlusButton != null){
			PlusButton.Show ();
		}
	}

	public void HideGplus(){
		if(PlusButton != null){
			PlusButton.Hide();
		}
	}


    void Update()
    {

	}

    private void ActionConnectionResultReceived(GooglePlayConnectionResult result)
    {
        // Only success is passed on, and only when JAllCalls exists; otherwise the sign-in is just
        // logged.
        if (result.IsSuccess)
        {
			if(JAllCalls.instance){
				JAllCalls.instance.CallBackSignInGoogle();
			}
            Debug.Log("Connected!");
        }
        else
        {
            //the error signaling thas you connection faled. 
            Debug.Log("Cnnection failed with code: " + result.code.ToString());
        }
    }

    private void OnAchivmentsLoaded(GooglePlayResult result)
    {

        GooglePlayManager.ActionAchievementsLoaded -= OnAchivmentsLoaded;

        if (result.IsSucceeded)
        {

            foreach (GPAchievement a in SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.Achievements)
            {
                Debug.Log(a.Id);
                Debug.Log(a.Name);
                Debug.Log(a.Description);
                Debug.Log(a.Type);
                Debug.Log(a.State);
                Debug.Log(a.CurrentSteps);
                Debug.Log(a.TotalSteps);
            }

            Debug.Log("Total Achievements:" + SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.Achievements.Count.ToString());
        }
        else
        {
            AN_PoupsProxy.showMessage("Achievments Loaded error: ", result.Message, AndroidDialogTheme.ThemeDeviceDefaultDark);

        }
    }

    private void OnLeaderBoardsLoaded(GooglePlayResult result)
    {

        GooglePlayManager.ActionLeaderboardsLoaded -= OnLeaderBoardsLoaded;
        if (result.IsSucceeded)
        {
            // When the lookup returns null, a not-found dialog is shown; otherwise the dialog
            // shows the player's all-time score among friends.
            if (SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.GetLeaderBoard(LEADERBOARD_ID) == null)
            {
                AN_PoupsProxy.showMessage("Leader boards loaded", LEADERBOARD_ID + " not found in leader boards list", AndroidDialogTheme.ThemeDeviceDefaultDark);

            }
            else
            {
                AN_PoupsProxy.showMessage(LEADERBOARD_NAME + "  score", SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.GetLeaderBoard(LEADERBOARD_ID).GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.FRIENDS).LongScore.ToString(), AndroidDialogTheme.ThemeDeviceDefaultDark);

            }

        }
        else
        {
            AN_PoupsProxy.showMessage("Leader-Boards Loaded error: ", result.Message, AndroidDialogTheme.ThemeDeviceDefaultDark);
        }
    }
}
