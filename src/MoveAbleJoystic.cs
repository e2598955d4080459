using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
public class MoveAbleJoystic : MonoBehaviour
{

	private RectTransform theTransform;
	private InvectorJoystick joystic;
	private bool isStarted = false;
	private int fingerId;

	private void Start()
	{
		joystic = transform.GetComponentInChildren<InvectorJoystick>();

		theTransform = GetComponent<RectTransform>();
	}

	void OnMouseDown()
	{
	}

	/// <summary>
	/// Only one touch drives the stick at a time: the finger that placed it. isStarted blocks new
	/// touches until that finger ends or is cancelled.
	/// </summary>
	private void Update()
	{

		for (int i = 0; i < Input.touchCount; i++)
		{

			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{

				// Returns from Update entirely, so later touches in this frame are not checked for
				// end or move.
				if (isStarted)
					return;


				// Only touches on the right half of the screen place the joystick.
				if (Input.GetTouch(i).position.x > Screen.width / 2)
				{
					isStarted = true;
					fingerId = Input.GetTouch(i).fingerId;
					theTransform.anchoredPosition = Input.GetTouch(i).position;
					joystic.SendMessage("StartOver");

				}

			}
			if (isStarted && Input.GetTouch(i).fingerId == fingerId)
				if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
				{
					isStarted = false;
					joystic.SendMessage("StopOver");
				}
				else if (Input.GetTouch(i).phase == TouchPhase.Moved && isStarted)
				{
					joystic.OnMove(Input.GetTouch(i).position);
				}
		}
	}
} 
