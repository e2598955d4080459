/*
 * Shows one level's number, best score, stars and lock state, and routes its play and unlock
 * buttons to Menu.instance. Stored progress comes from GameData.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelButtons : MonoBehaviour
{
	public GameObject playObj, unlockObj;

	public Text watchNType;

	public int levelNo;

	public int watchCount = 1;

	public GameObject[] stars;

	public Text bestScoreTxt, leveltext;

	private void Start()
	{
		CheckLock();

		// The listeners read levelNo and watchCount when clicked, not when added, so later changes
		// to these fields take effect.
		playObj.GetComponent<Button>().onClick.AddListener(() =>
		{
			OnPlayClick(levelNo);

		});

		unlockObj.GetComponent<Button>().onClick.AddListener(() =>
		{
			OnWatchToUnlockLevel(levelNo, watchCount);

		});
	}

	private void OnWatchToUnlockLevel(int _levelNo, int watchFor)
	{
		if (Menu.instance)
		{
			Menu.instance.OnWatchToUnlockLevel(_levelNo, watchFor);
		}
	}

	private void OnPlayClick(int _levelNo)
	{
		if (Menu.instance)
		{
			Menu.instance.OnLevelClick(_levelNo);
		}
	}


	public void CheckLock()
	{
		// Remaining watches needed: with watchCount 3 and one recorded watch this shows "2X". At
		// zero or below the label is cleared.
		int value = watchCount - GameData.GetVideoWatchCount( "Level",levelNo);
		watchNType.text = value + "X";
		if(value <= 0)
		{
			watchNType.text = string.Empty;
		}

		// Hidden first, then shown only when GameData reports the level as still locked.
		unlockObj.SetActive( false);
		if (GameData.IsLevelUnLock(levelNo))
		{
		}
		else
		{
			unlockObj.SetActive(true);
		}

		SetStars();

	}


	void SetStars()
	{
		leveltext.text = string.Empty + levelNo;
		bestScoreTxt.text = string.Empty + GameData.GetBestScoreOfLevel(levelNo);
		if (GameData.GetBestScoreOfLevel(levelNo) == 0)
			bestScoreTxt.text = "---";

		foreach (GameObject star in stars)
		{
			star.SetActive(false);
		}
		// The stars array must hold at least as many entries as the stored star count, or indexing
		// fails.
		for (int i = 0; i < GameData.GetStarsOfLevel(levelNo); i++)
		{
			stars[i].SetActive(true);

		}
	}

	private void Update()
	{

	}



}
