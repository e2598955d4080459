/*
 * Holds inspector references to AI car controllers and the player's car controller, with no
 * behaviour of its own.
 */
using UnityEngine;

public class PlayerAndAISet : MonoBehaviour
{
	public RCC_AICarController[] _AI;
   	public RCC_CarControllerV3 playerController;
}
