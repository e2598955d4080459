/*
 * Batch-controls AI cars. _AITracks are detached from their parent at Start. _AI, set by other
 * code, can be detached and given the current waypoints, then stopped or restarted together.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelHandler : MonoBehaviour
{
	[HideInInspector]
	public RCC_AICarController[] _AI;


	[HideInInspector]
	public RCC_CarControllerV3 playerController;

	public RCC_AIWaypointsContainer currentWayPointsContainer;

	public GameObject spawnPoint;

	public RCC_AICarController[] _AITracks;
	// Use this for initialization
	void Start()
	{
		foreach (RCC_AICarController item in _AITracks)
		{
			item.transform.parent = null;
		}

	}

	public void SetWayPoints()
	{
		foreach (RCC_AICarController item in _AI)
		{
			item.gameObject.transform.SetParent(null);
			item.waypointsContainer = currentWayPointsContainer;
		}
	}
	public void DisableAI()
	{
		foreach (RCC_AICarController item in _AI)
		{
			// Speed cap, controller and rigidbody velocity are all cleared, so the car halts
			// immediately.
			item.maximumSpeed = 0;
			item.enabled = false;
			item.GetComponent<Rigidbody>().velocity = Vector3.zero;
		}
	}

	public void StartAI()
	{

		foreach (RCC_AICarController item in _AI)
		{
			item.enabled = true;
			// Fixed speed cap restored on every start, whatever the value was before DisableAI.
			item.maximumSpeed = 15;
		}

	}

	// Update is called once per frame
	void Update()
	{

	}
}
