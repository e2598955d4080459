/*
 * Blinks passingObj without end: shown for passingTime seconds, then hidden for the same time, so
 * the default of 1 gives a two-second cycle.
 */
using UnityEngine;
using System.Collections;

public class PassingLights : MonoBehaviour 
{
    public GameObject passingObj;
	public float passingTime = 1f;
	void Start () 
	{
		StartCoroutine (ShowPassingSignal ());
	}

	IEnumerator ShowPassingSignal()
	{
		passingObj.SetActive (true);
		yield return new WaitForSeconds (passingTime);

		passingObj.SetActive (false);
		yield return new WaitForSeconds (passingTime);
		StartCoroutine (ShowPassingSignal ());
	}

}
