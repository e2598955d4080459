/*
 * Connects the game to Facebook through the SPFacebook singleton. Start attaches the init and
 * focus handlers and starts initialization. SignIn and the load methods fall back to initializing
 * or signing in when the session is not ready. Each request attaches a handler that removes itself
 * when its result arrives. A successful login is passed to JAllCalls, the user's square picture is
 * turned into a sprite in _UserProfileImage, and friends' pictures are requested. Invites and feed
 * posts go through the same singleton.
 */
using UnityEngine;
using UnityEngine.UI;

public class JFacebook : MonoBehaviour
{

	/// <summary>
	/// Set in Awake to the instance that ran Awake last, so other scripts reach it as
	/// JFacebook.instance.
	/// </summary>
	public static JFacebook instance;

	bool IsAuthenticated = false;
	bool IsUserInfoLoaded = false;
	[HideInInspector]
	public Image fbUserImage;
	[HideInInspector]
	public Sprite _UserProfileImage;

	bool IsFriendsInfoLoaded = false;

	string title = "Hello";
	string message = "Play with me";

	string status = "Ready";
	string lastResponse = string.Empty;


	void Awake ()
	{
		instance = this;	
	}

	void Start ()
	{
		SPFacebook.OnInitCompleteAction += OnInit;
		SPFacebook.OnFocusChangedAction += OnFocusChanged;
		// The handlers are attached before Init so that a completion raised during the call still
		// reaches OnInit.
		SA.Common.Pattern.Singleton<SPFacebook>.Instance.Init ();
	}

	void OnDestroy ()
	{
		SPFacebook.OnInitCompleteAction -= OnInit;
		SPFacebook.OnFocusChangedAction -= OnFocusChanged;
		SPFacebook.OnAuthCompleteAction -= OnAuth;
	}

	public void SignIn ()
	{
		if (SA.Common.Pattern.Singleton<SPFacebook>.Instance.IsInited) {
			// Removed before it is added, so repeated sign-ins keep one OnAuth handler.
			SPFacebook.OnAuthCompleteAction -= OnAuth;
			SPFacebook.OnAuthCompleteAction += OnAuth;
			SA.Common.Pattern.Singleton<SPFacebook>.Instance.Login ();
		} else {
			// When the SDK is not initialized, this only starts initialization again and no login
			// is queued, so SignIn must be called again once it is ready.
			OnInit ();
		}
	}

	public void SignOut ()
	{
		SA.Common.Pattern.Singleton<SPFacebook>.Instance.Logout ();
	}

	public void LoadUserData ()
	{
		if (SA.Common.Pattern.Singleton<SPFacebook>.Instance.IsLoggedIn) {
			// The handler is added per request and removed by OnUserDataLoaded on its first call.
			SPFacebook.OnUserDataRequestCompleteAction += OnUserDataLoaded;
			SA.Common.Pattern.Singleton<SPFacebook>.Instance.LoadUserData ();
		} else {
			SignIn ();
		}
	}

	public void LoadFriendsInfo (int limit)
	{
		if (SA.Common.Pattern.Singleton<SPFacebook>.Instance.IsLoggedIn) {	
			SPFacebook.OnFriendsDataRequestCompleteAction += OnFriendsDataLoaded;
			SA.Common.Pattern.Singleton<SPFacebook>.Instance.LoadFrientdsInfo (limit);
		} else {
			SignIn ();
		}
	}



	public void GetFriendsList ()
	{		

		foreach (FB_UserInfo u in SA.Common.Pattern.Singleton<SPFacebook>.Instance.friendsList) {
		}

	}

	void Update ()
	{
		

	}

	/// <summary>
	/// Runs as the init-complete handler and also from SignIn: it does nothing when already logged
	/// in, and otherwise calls Init again.
	/// </summary>
	public void OnInit ()
	{
		if (SA.Common.Pattern.Singleton<SPFacebook>.Instance.IsLoggedIn) {
			return;
		} else {
			SA.Common.Pattern.Singleton<SPFacebook>.Instance.Init ();
		}
	}

	void OnAuth (FB_Result result)
	{
		// Success is judged only by the logged-in state after the callback; the result object is
		// not read, and JAllCalls is told only when its instance exists.
		if (SA.Common.Pattern.Singleton<SPFacebook>.Instance.IsLoggedIn) {
			IsAuthenticated = true;
			if (JAllCalls.instance) {
				JAllCalls.instance.CallBackSignInFacebook ();
			}
		}


	}

	void OnFocusChanged (bool focus)
	{
		if (!focus) {
			// Game time stops while the app is out of focus and returns to 1 on focus, whatever
			// the scale was before.
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}
	}

	private void OnUserDataLoaded (FB_Result result)
	{
		SPFacebook.OnUserDataRequestCompleteAction -= OnUserDataLoaded;

		if (result.Error == null) {
			IsUserInfoLoaded = true;

			// This starts the square picture download, and the GetProfileImage call below reads
			// only what is already available.
			SA.Common.Pattern.Singleton<SPFacebook>.Instance.userInfo.LoadProfileImage (FB_ProfileImageSize.square);

			Texture2D tex = SA.Common.Pattern.Singleton<SPFacebook>.Instance.userInfo.GetProfileImage (FB_ProfileImageSize.square);

			// The image is null until its download has finished; the sprite is made only from a
			// loaded texture, as a null one would throw when its width is read.
			if (tex != null) {
				ConvertTextureToSprite (tex, out _UserProfileImage);
			}


		} else {
			Debug.Log ("Opps, user data load failed, something was wrong");
		}
	}

	private void OnFriendsDataLoaded (FB_Result res)
	{		
		SPFacebook.OnFriendsDataRequestCompleteAction -= OnFriendsDataLoaded;



		if (res.Error == null) {		


			foreach (FB_UserInfo u in SA.Common.Pattern.Singleton<SPFacebook>.Instance.friendsList) {
				
				
				// Each friend's square picture is requested; the textures are not read here.
				u.LoadProfileImage (FB_ProfileImageSize.square);
			}

			IsFriendsInfoLoaded = true;

		} else {
			Debug.Log ("Opps, friends data load failed, something was wrong");
		}
	}

	/// <summary>
	/// Invites to play the game.
	/// </summary>
	public void InviteToPlayTheGame ()
	{


		SA.Common.Pattern.Singleton<SPFacebook>.Instance.SendInvite (title, message, "", null);
		// Attached per invite, and removed in OnAppRequestCompleteAction whether or not the
		// request succeeded.
		SPFacebook.OnAppRequestCompleteAction += OnAppRequestCompleteAction;

	}

	private void OnAppRequestCompleteAction (FB_AppRequestResult result)
	{
		if (result.IsSucceeded) {
			
			Debug.Log ("App request succeeded");
			Debug.Log ("ReuqetsId: " + result.ReuqestId);
			
			// CallBackOnInviteSucc runs once per recipient, so inviting three friends calls it
			// three times.
			foreach (string id in result.Recipients) {
				if (JAllCalls.instance) {
					JAllCalls.instance.CallBackOnInviteSucc ();
				}
			}
		}
		
		SPFacebook.OnAppRequestCompleteAction -= OnAppRequestCompleteAction;
	}

	void ConvertTextureToSprite (Texture2D fromTexture, out Sprite toSprite)
	{
		// The sprite covers the whole texture with a centred pivot; a 50x50 picture gives a 50x50
		// rect pivoted at its middle.
		Rect toRec = new Rect (0.0f, 0.0f, fromTexture.width, fromTexture.height);
		Vector2 toPiv = new Vector2 (0.5f, 0.5f);

		toSprite = Sprite.Create (fromTexture, toRec, toPiv);
	}



	protected string Status {
		get {
			return status;
		}
		set {
			status = value;
		}
	}


	protected Texture2D LastResponseTexture {
		get;
		set;
	}

	protected string LastResponse {
		get {
			return lastResponse;
		}
		set {
			lastResponse = value;
		}
	}

	public void PostMsg ()
	{

		PostWithAuthCheck ();
	}

	public void PostWithAuthCheck ()
	{
		SPFacebook fb = SA.Common.Pattern.Singleton<SPFacebook>.Instance;

		// The link is the app's store page built from the bundle identifier, and the picture is
		// fbImageLink from JAdController with the file name appended.
		string url = "https://play.google.com/store/apps/details?id=" + Application.identifier;
		fb.FeedShare (string.Empty, url, Application.productName, "I thought up a witty tagline about this Game ", "Best #androidgames by " + Application.companyName, JAdController.instance.fbImageLink + "feature.jpg", string.Empty, string.Empty, string.Empty);
	}
}
