// Stand-in for Stan's Assets' Facebook wrapper (SPFacebook). Login succeeds and is remembered; while a
// Facebook dialog covers the game the focus action reports it hidden; answers arrive on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum FB_ProfileImageSize { large, normal, small, square }

public class FB_Result
{
	public string Error;
}

public class FB_AppRequestResult : FB_Result
{
	public bool IsSucceeded = true;
	public string ReuqestId = string.Empty;
	public List<string> Recipients = new List<string>();
}

public class FB_UserInfo
{
	public string Id = string.Empty, Name = string.Empty;
	readonly Dictionary<FB_ProfileImageSize, Texture2D> images = new Dictionary<FB_ProfileImageSize, Texture2D>();

	public void LoadProfileImage(FB_ProfileImageSize size) => images[size] = new Texture2D(size == FB_ProfileImageSize.large ? 200 : 50, size == FB_ProfileImageSize.large ? 200 : 50);
	public Texture2D GetProfileImage(FB_ProfileImageSize size) => images.TryGetValue(size, out var tex) ? tex : null;
}

public class SPFacebook
{
	public static event Action OnInitCompleteAction;
	public static event Action<bool> OnFocusChangedAction;
	public static event Action<FB_Result> OnAuthCompleteAction, OnUserDataRequestCompleteAction, OnFriendsDataRequestCompleteAction;
	public static event Action<FB_AppRequestResult> OnAppRequestCompleteAction;
	static SPFacebook()
	{
		Host.resetting += () =>
		{
			OnInitCompleteAction = null;
			OnFocusChangedAction = null;
			OnAuthCompleteAction = OnUserDataRequestCompleteAction = OnFriendsDataRequestCompleteAction = null;
			OnAppRequestCompleteAction = null;
		};
	}

	/// <summary>The player's friends: the host or a test puts them in.</summary>
	public readonly List<FB_UserInfo> friends = new List<FB_UserInfo>();
	public readonly List<string> posts = new List<string>();
	public bool IsInited { get; private set; }
	public bool IsLoggedIn { get; private set; }
	public FB_UserInfo userInfo { get; private set; }
	public List<FB_UserInfo> friendsList { get; } = new List<FB_UserInfo>();

	public void Init()
	{
		if (IsInited) return;
		Host.Later(() =>
		{
			IsInited = true;
			OnInitCompleteAction?.Invoke();
		});
	}

	public void Login() => Dialog("login", () =>
	{
		IsLoggedIn = true;
		OnAuthCompleteAction?.Invoke(new FB_Result());
	});

	public void Logout() => IsLoggedIn = false;

	public void LoadUserData() => Host.Later(() =>
	{
		userInfo = new FB_UserInfo { Id = "1", Name = "Player" };
		OnUserDataRequestCompleteAction?.Invoke(new FB_Result());
	});

	public void LoadFrientdsInfo(int limit) => Host.Later(() =>
	{
		friendsList.Clear();
		friendsList.AddRange(friends.GetRange(0, Math.Min(limit, friends.Count)));
		OnFriendsDataRequestCompleteAction?.Invoke(new FB_Result());
	});

	public void SendInvite(string title, string message, string to, string data) => Dialog("invite: " + message, () =>
	{
		var result = new FB_AppRequestResult { ReuqestId = "request" };
		result.Recipients.AddRange(friends.ConvertAll(f => f.Id));
		OnAppRequestCompleteAction?.Invoke(result);
	});

	public void FeedShare(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string actionName, string actionLink, string reference)
		=> Dialog("share: " + link, () => posts.Add(link));

	void Dialog(string what, Action answer)
	{
		Debug.Log("[facebook] " + what);
		OnFocusChangedAction?.Invoke(false);
		Host.Later(() =>
		{
			OnFocusChangedAction?.Invoke(true);
			answer();
		});
	}
}
