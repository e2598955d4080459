/*
 * Runs the level chosen in GameData. Awake stores this object as instance. Start activates only
 * that level, hands it the shared player and AI cars, puts the player on its spawn point, then
 * sets the waypoints and starts the AI. OnLevelCompleted unlocks the next level and shows the
 * panel and an ad.
 */
using UnityEngine;

/// <summary>
/// The game-play scene: sets up the chosen level, stops its AI and completes it, and pays the video and
/// subscribe credits.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager instance;

	public LevelHandler[] levels;
	public PlayerAndAISet playerAndAISet;
	public GameObject levelCompletePanel;

	private LevelHandler currentLevel;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		int level = GameData.GetLevel();
		for (int i = 0; i < levels.Length; i++)
		{
			// Levels count from 1: level 2 activates levels[1] and hides the others, and a level
			// below 1 or above levels.Length throws on the next line.
			levels[i].gameObject.SetActive(i == level - 1);
		}
		currentLevel = levels[level - 1];
		currentLevel._AI = playerAndAISet._AI;
		currentLevel.playerController = playerAndAISet.playerController;
		currentLevel.playerController.transform.position = currentLevel.spawnPoint.transform.position;
		currentLevel.SetWayPoints();
		currentLevel.StartAI();
	}

	public void DisableAI()
	{
		currentLevel.DisableAI();
	}

	public void OnLevelCompleted()
	{
		// Repeat calls while the panel shows do nothing, so the next level is unlocked only once.
		if (levelCompletePanel.activeSelf) return;
		GameData.SetLevelLockTo("true", GameData.GetLevel() + 1);
		levelCompletePanel.SetActive(true);
		if (JAllCalls.instance)
		{
			JAllCalls.instance.ShowAdAt("levelcom", 0.5f, 1f);
		}
	}

	public void CallBackOnYouTubeSubscripe()
	{
		GameData.SetCoins(GameData.GetCoins() + 1000);
		if (PopUpManager.instance)
		{
			PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.ok, PopUpManager.TypeOfMessage.youtubsubsSucc);
		}
	}

	public void OnCallBackVideo()
	{
		GameData.SetCoins(GameData.GetCoins() + 250);
		if (PopUpManager.instance)
		{
			PopUpManager.instance.SetMessage(PopUpManager.TypeOfButton.yesNo, PopUpManager.TypeOfMessage.GetCoins_Succ);
		}
	}
}
