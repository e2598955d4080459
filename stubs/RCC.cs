// Stand-in for the Realistic Car Controller (RCC) car types: the fields that the scripts set; the cars do not drive.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour { }

public class RCC_AIWaypointsContainer : MonoBehaviour { }

public class RCC_AICarController : MonoBehaviour
{
	public float maximumSpeed;
	public RCC_AIWaypointsContainer waypointsContainer;
}
