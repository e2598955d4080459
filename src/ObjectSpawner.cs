/*
 * Spawns pooled copies of a prefab at random spawn points on a fixed interval, reusing any hidden
 * copy before it instantiates a new one. Each spawned copy gets a random size and is hidden again
 * by a timer, so the pool grows only until hiding keeps pace with spawning, at roughly 8 /
 * spawnTime copies.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObjectSpawner : MonoBehaviour {
	public GameObject objToSpawn;
	public float spawnTime;
	public  GameObject[] spawnPoint;
	private List<GameObject> spawnObjs;
	void Start() 
	{
		spawnObjs = new List<GameObject> ();
		StartCoroutine (LoadObjects ());
	}


	/// <summary>
	/// Waits spawnTime, places one object, then starts itself again, so spawning repeats for as
	/// long as this component runs.
	/// </summary>
	IEnumerator LoadObjects()
	{
		yield return new WaitForSeconds (spawnTime);
		GameObject obj = GetAvailableObject ();
		if (obj == null) 
		{
			obj = Instantiate (objToSpawn) as GameObject;
			spawnObjs.Add(obj);
		}
		obj.transform.position = spawnPoint [Random.Range (0, spawnPoint.Length)].transform.position;
		// Each axis is scaled independently between 0.5 and 1.1, so copies are stretched as well
		// as resized.
		obj.transform.localScale = new Vector3 (Random.Range (0.5f, 1.1f), Random.Range (0.5f, 1.1f), Random.Range (0.5f, 1.1f));
		obj.SetActive (true);
		// Each object is hidden after 8 seconds, which lets GetAvailableObject hand it out again.
		StartCoroutine (DisableThis(obj,8));
		StartCoroutine (LoadObjects ());
	}

	private GameObject GetAvailableObject()
	{
		foreach (GameObject obj in spawnObjs) {
			if (!obj.activeInHierarchy) {
				return obj;
			}
		}
		return null;
	}

	IEnumerator	DisableThis(GameObject obj,float time)
	{
		yield return new WaitForSeconds (time);
		obj.SetActive (false);
	}
    void Update() 
	{

	}
}
