// Stand-in for Stan's Assets Android Native: Google Play Games connection, achievements, leaderboards,
// the +1 button and native pop-ups. Connecting succeeds; answers arrive on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePlayConnectionResult
{
	public bool IsSuccess = true;
	public int code;
}

public class GooglePlayResult
{
	public bool IsSucceeded = true;
	public string Message = string.Empty;
}

public class GooglePlayConnection
{
	static bool connected;
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;
	static GooglePlayConnection() { Host.resetting += () => { connected = false; ActionConnectionResultReceived = null; }; }

	public static bool CheckState() => connected;

	public void Connect()
	{
		Debug.Log("[google play] sign-in");
		Host.Later(() =>
		{
			connected = true;
			ActionConnectionResultReceived?.Invoke(new GooglePlayConnectionResult());
		});
	}

	public void Disconnect() => connected = false;
}

public enum GPBoardTimeSpan { TODAY, WEEK, ALL_TIME }
public enum GPCollectionType { GLOBAL, FRIENDS }

public class GPAchievement
{
	public string Id, Name, Description = string.Empty, Type = "STANDARD", State = "UNLOCKED";
	public int CurrentSteps, TotalSteps;
}

public class GPScore
{
	public long LongScore;
}

public class GPLeaderBoard
{
	internal long score;
	public GPScore GetCurrentPlayerScore(GPBoardTimeSpan span, GPCollectionType collection) => new GPScore { LongScore = score };
}

public class GooglePlayManager
{
	public static event Action<GooglePlayResult> ActionAchievementsLoaded, ActionLeaderboardsLoaded;
	static GooglePlayManager() { Host.resetting += () => ActionAchievementsLoaded = ActionLeaderboardsLoaded = null; }

	readonly Dictionary<string, GPLeaderBoard> boards = new Dictionary<string, GPLeaderBoard>();
	public List<GPAchievement> Achievements { get; } = new List<GPAchievement>();

	public void UnlockAchievementById(string id)
	{
		if (Achievements.Exists(a => a.Id == id)) return;
		Achievements.Add(new GPAchievement { Id = id, Name = id });
		Debug.Log("[google play] achievement unlocked: " + id);
	}

	public void ResetAllAchievements() => Achievements.Clear();

	public void ShowAchievementsUI()
	{
		Debug.Log("[google play] achievements");
		Host.Later(() => ActionAchievementsLoaded?.Invoke(new GooglePlayResult()));
	}

	public void ShowLeaderBoardsUI()
	{
		Debug.Log("[google play] leaderboards");
		Host.Later(() => ActionLeaderboardsLoaded?.Invoke(new GooglePlayResult()));
	}

	/// <summary>
	/// Each submission replaces the stored score, even with a lower one, and GetCurrentPlayerScore
	/// ignores the time span and collection, while Google Play keeps the best score for each time
	/// span.
	/// </summary>
	public void SubmitScoreById(string id, long score, string tag) => boards[id] = new GPLeaderBoard { score = score };

	public GPLeaderBoard GetLeaderBoard(string id) => boards.TryGetValue(id, out var board) ? board : null;
}

public enum AndroidDialogTheme { ThemeDeviceDefaultDark, ThemeDeviceDefaultLight }

public static class AN_PoupsProxy
{
	public static readonly List<string> messages = new List<string>();
	static AN_PoupsProxy() { Host.resetting += messages.Clear; }

	public static void showMessage(string title, string message, AndroidDialogTheme theme)
	{
		messages.Add(title + ": " + message);
		Debug.Log("[pop-up] " + title + ": " + message);
	}
}

public enum AN_PlusBtnSize { SIZE_SMALL, SIZE_MEDIUM, SIZE_TALL, SIZE_STANDARD }
public enum AN_PlusBtnAnnotation { ANNOTATION_NONE, ANNOTATION_BUBBLE, ANNOTATION_INLINE }

public class AN_PlusButton
{
	public static readonly List<AN_PlusButton> created = new List<AN_PlusButton>();
	static AN_PlusButton() { Host.resetting += created.Clear; }

	public readonly string url;
	public int x, y;
	public bool visible = true;

	public AN_PlusButton(string url, AN_PlusBtnSize size, AN_PlusBtnAnnotation annotation)
	{
		this.url = url;
		created.Add(this);
	}

	public void SetGravity(TextAnchor gravity) { }
	public void SetPosition(int x, int y) { this.x = x; this.y = y; }
	public void Show() => visible = true;
	public void Hide() => visible = false;
}
