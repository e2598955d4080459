/*
 * Static helpers that keep game progress in PlayerPrefs: video watch counts, the scene a player
 * came from, the selected character, stars and best scores per level, total score, current level,
 * gems, coins, and lock flags for players and levels. Keys are built by joining a fixed prefix
 * with the given identifiers, and each getter returns its given fallback, or PlayerPrefs' default,
 * when the key is unset.
 */
using UnityEngine;

public class GameData : MonoBehaviour {

    

    public static void SetVideoWatchCount(string _ofs, int _no ,int val)
    {
        // _ofs "Shop" with _no 3 gives the key "VideoWatchCountOfShop3".
        PlayerPrefs.SetInt("VideoWatchCountOf" + _ofs + _no , val);
    }

    public static int GetVideoWatchCount(string _ofs , int _no)
    {
        return PlayerPrefs.GetInt("VideoWatchCountOf" + _ofs + _no);
    }

    public static void SetComeFrom(string _from)
    {
        PlayerPrefs.SetString("ComeFrom", _from);
    }

    public static string GetComeFrom()
    {
        return PlayerPrefs.GetString("ComeFrom");
    }


    #region Characters

    public static int GetCurrentPlayer()
    {
        // Returns 1 when no player has been stored.
        return PlayerPrefs.GetInt("CurrentPlayer" , 1);
    }


    public static void SetCurrentPlayerTo(int _to)
    {
        PlayerPrefs.SetInt("CurrentPlayer", _to);
    }

    #endregion

    #region Levels

    public static int GetStarsOfLevel(int levelNo)
    {
        return PlayerPrefs.GetInt("StarsOfLevel" + levelNo , 0);
    }

    
    public static void SetStarsOfLevel(int level ,int  nStars)
    {
        PlayerPrefs.SetInt("StarsOfLevel" + level,nStars);
    }

    public static int GetTotalScore()
    {
        return PlayerPrefs.GetInt("TotalScore");
    }

    public static void SetTotalScore(int _val)
    {
        PlayerPrefs.SetInt("TotalScore" , _val);
    }

    
    public static int GetBestScoreOfLevel(int levelNo)
    {
        // An unset best score reads as 0.
        return PlayerPrefs.GetInt("BestScoreOfLevel" + levelNo);
    }

    public static void SetBestScoreOfLevel(int levelNo , int score)
    {
        PlayerPrefs.SetInt("BestScoreOfLevel" + levelNo, score);
    }

    public static void SetLevel(int no)
    {
        PlayerPrefs.SetInt("Level", no);
    }

    public static int GetLevel()
    {
        // Returns 1 when no level has been stored.
        return PlayerPrefs.GetInt("Level" , 1);
    }


    #endregion

    #region Money
    public static int GetGems()
    {
        return PlayerPrefs.GetInt("Gems");
    }

    public static void SetGems(int val)
    {
        PlayerPrefs.SetInt("Gems" , val);
    }

    public static int GetCoins()
    {
        return PlayerPrefs.GetInt("Coins");
    }

    public static void SetCoins(int val)
    {
        PlayerPrefs.SetInt("Coins" , val);
    }

    


    #endregion


    #region LockingUnlocking

    public static void SetPlayerLockTo(string lockVal, int playerNo)
    {
        // lockVal is stored as given; only the exact string "true" reads as unlocked.
        PlayerPrefs.SetString("IsPlayer" + playerNo + "Unlock",lockVal);
    }

    public static bool IsPlayerUnlock(int playerNo)
    {

        // Player 1 always counts as unlocked, whatever is stored; a stored "True" for player 3
        // returns false because the comparison is case-sensitive.
        if (PlayerPrefs.GetString("IsPlayer" + playerNo + "Unlock") == "true" || playerNo == 1)
        {
            return true;
        }
        return false;
    }

    

    public static bool IsLevelUnLock(int levelNo)
    {
        // Level 1 always counts as unlocked, following the same rule as players.
        if(PlayerPrefs.GetString("IsLevel" + levelNo + "Unlock") == "true" || levelNo == 1)
        {
            return true;
        }
        return false;
    }

    
    public static void SetLevelLockTo(string lockVal, int levelNo)
    {
        PlayerPrefs.SetString("IsLevel" + levelNo + "Unlock", lockVal);
    }

    




    #endregion
}
