/*
 * Keeps the "Sound" preference and a toggle button's image in step: the first run stores "On",
 * Awake shows the matching sprite, and SwitchSound flips both.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundOnOff : MonoBehaviour {

	public Sprite onTexture;
	public Sprite OffTexture;

	void Awake () {
		FirstTimeSoundOn();
	    CheckSound();
	}

	void FirstTimeSoundOn(){
		// GetInt returns 0 for a missing key, so this runs only until the flag has been stored as
		// 1.
		if (PlayerPrefs.GetInt ("OneTimeSoundCheck") == 0){
			Debug.Log("SoundOn");
			PlayerPrefs.SetString("Sound", "On");
			PlayerPrefs.SetInt("OneTimeSoundCheck",1);
		}
	}

	void CheckSound(){
		if(PlayerPrefs.GetString ("Sound") == "On"){
			GetComponent<Image>().sprite = onTexture;
		}
		else{
			GetComponent<Image>().sprite = OffTexture;
		}
	}

	public void SwitchSound()
	{
		// Any value other than "On", including an empty one, counts as off, so a press turns sound
		// on.
		if(PlayerPrefs.GetString ("Sound") != "On"){
			GetComponent<Image>().sprite = onTexture;
			Debug.Log ("On");
			PlayerPrefs.SetString ("Sound","On");
		}
		else
		{
			GetComponent<Image>().sprite = OffTexture;
			PlayerPrefs.SetString ("Sound","Off");
			Debug.Log ("Off");
		}
	}
}
