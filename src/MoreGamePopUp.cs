/*
 * Button handlers for a popup that forwards sign-in, more-games, leaderboard and achievements
 * requests to the JAllCalls singleton, doing nothing when no instance exists, and shows or hides
 * itself by tweening its scale.
 */
using UnityEngine;
using UnityEngine.UI;
public class MoreGamePopUp : MonoBehaviour 
{
    void Start () 
    {

    }

    void Update () 
    {

    }

    public void OnSignIn()
    {
        if(JAllCalls.instance)
        {
            JAllCalls.instance.SignInGoogle();
        }
    }

    public void OnMoreGame()
    {
        if(JAllCalls.instance)
        {
            JAllCalls.instance.ShowMoreGames();
        }
    }

    /// <summary>
    /// Shrinks both axes to zero over 0.45 seconds; OnOpen tweens back to full size, so the object
    /// stays active while it is hidden.
    /// </summary>
    public void OnClose()
    {
        iTween.ScaleTo(gameObject,iTween.Hash("x",0,"y",0,"time",0.45,"delay",0,"easetype",iTween.EaseType.easeOutSine));
    }

    public void OnOpen()
    {
        iTween.ScaleTo(gameObject,iTween.Hash("x",1,"y",1,"time",0.45,"delay",0,"easetype",iTween.EaseType.easeOutSine));
    }

    public void OnLeaderboard()
    {
        if(JAllCalls.instance)
        {
            JAllCalls.instance.ShowLeaderboard();
        }
    }

    public void OnAchievements()
    {
        if(JAllCalls.instance)
        {
            JAllCalls.instance.ShowAchivements();
        }
    }
}
