using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
public class MoveAbleJoystic : MonoBehaviour
{

	private RectTransform theTransform;
	private InvectorJoystick joystic;
	private bool isStarted = false;

	private void Start()
	{
		joystic = transform.GetComponentInChildren<InvectorJoystick>();

		theTransform = GetComponent<RectTransform>();
	}

	void OnMouseDown()
	{
	}

	/// <summary>
	/// Only one touch drives the stick at a time; isStarted blocks new touches until an end phase
	/// arrives.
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
					theTransform.anchoredPosition = new Vector2(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y);
					joystic.SendMessage("StartOver");

				}

			}
			if (isStarted)
				if (Input.GetTouch(i).phase == TouchPhase.Ended)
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
