/*
 * Stores a music on/off setting in PlayerPrefs and shows it as one of two sprites on this object's
 * UI Image. Awake sets the setting to "On" once, then updates the sprite, and tells Menu if it
 * exists; SwitchMusic flips the setting.
 */
using UnityEngine;

public class  MusicOnOff: MonoBehaviour {

    public Sprite onTexture, OffTexture;

    private void Awake()
    {
        FirstTimeMusicOn();
        CheckMusic();
    }

    void FirstTimeMusicOn()
    {
        // GetInt returns 0 for a missing key, so this runs only while the flag has never been set.
        if (PlayerPrefs.GetInt("OneTimeMusicCheck") == 0)
        {
            Debug.Log("MusicOn");
            PlayerPrefs.SetString("Music", "On");
            PlayerPrefs.SetInt("OneTimeMusicCheck", 1);
        }
    }

    //check what is found in the Music Prefs, toggle the sprites
    void CheckMusic(){
        // Any stored value other than exactly "On" counts as off.
        if (PlayerPrefs.GetString("Music") != "On") {
            GetComponent <UnityEngine.UI.Image> ().sprite = OffTexture;
        }
        else
            GetComponent <UnityEngine.UI.Image> ().sprite = onTexture;
        //if this is on the Menu scene toggle the BG Music
        if (Menu.instance) {
            Menu.instance.CheckBgMusic();
        }
    }

    public void SwitchMusic()
    {
        if (PlayerPrefs.GetString("Music")!="On")
        {
            GetComponent <UnityEngine.UI.Image> ().sprite = onTexture;
            PlayerPrefs.SetString("Music","On");
        }
        else
        {
            GetComponent <UnityEngine.UI.Image> ().sprite = OffTexture;
            PlayerPrefs.SetString("Music","Off");
        }

        // Sets the sprite again and lets Menu react to the new setting.
        CheckMusic();
    }
}
