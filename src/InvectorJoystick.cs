/*
 * Drives one or two cross-platform virtual input axes from a UI stick. CreateVirtualAxes registers
 * the axes; Unity reaches it through OnEnable before Start, and OnDisable removes them. OnDrag, or
 * OnMove between StartOver and StopOver, moves the stick up to MovementRange from m_StartPos.
 * UpdateVirtualAxes turns that offset into axis values between -1 and 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class InvectorJoystick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{

	public AxisOption axesToUse = AxisOption.Both; // The options for the axes that the still will use

	/// <summary>
	/// Maximum distance the stick can travel from m_StartPos, in pointer-position units, and the
	/// divisor that scales offsets into axis values.
	/// </summary>
	public int MovementRange = 100;

	public string horizontalAxisName = "Horizontal";

	public string verticalAxisName = "Vertical";

	/// <summary>
	/// Centre that all offsets are measured from; Start, OnPointerDown and StartOver reset it.
	/// </summary>
	Vector3 m_StartPos;

	bool m_UseX; // Toggle for using the x axis
	bool m_UseY; // Toggle for using the Y axis

	UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.VirtualAxis m_HorizontalVirtualAxis; // Reference to the joystick in the cross platform input

	UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.VirtualAxis m_VerticalVirtualAxis; // Reference to the joystick in the cross platform input

	/// <summary>
	/// Keeps CreateVirtualAxes to one registration per enable; OnDisable clears it.
	/// </summary>
	bool isRegistered = false;
	public bool isPointerDown = false;
	bool isDragging = false;



	public enum AxisOption
	{
		Both, // Use both
		OnlyHorizontal, // Only horizontal
		OnlyVertical // Only vertical
	}


	private void Start()
	{
		m_StartPos = transform.position;
		CreateVirtualAxes();

	}

	void UpdateVirtualAxes(Vector3 value)
	{
		// Example with MovementRange 100: a stick 50 right and 30 up of m_StartPos gives delta
		// (-50, -30), then (-50, 30) after the y flip, then (-0.5, 0.3). The horizontal axis gets
		// 0.5 after negation and the vertical axis gets 0.3.
		var delta = m_StartPos - value;
		delta.y = -delta.y;
		delta /= MovementRange;
		if (m_UseX)
		{
			m_HorizontalVirtualAxis.Update(-delta.x);
		}

		if (m_UseY)
		{
			m_VerticalVirtualAxis.Update(delta.y);
		}
	}


	void CreateVirtualAxes()
	{

		if (isRegistered)
		{ return; }
		isRegistered = true;



		// set axes to use
		m_UseX = (axesToUse == AxisOption.Both || axesToUse == AxisOption.OnlyHorizontal);
		m_UseY = (axesToUse == AxisOption.Both || axesToUse == AxisOption.OnlyVertical);

		// create new axes based on axes to use
		if (m_UseX)
		{
			m_HorizontalVirtualAxis = new UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.VirtualAxis(horizontalAxisName);
			UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.RegisterVirtualAxis(m_HorizontalVirtualAxis);
		}
		if (m_UseY)
		{
			m_VerticalVirtualAxis = new UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.VirtualAxis(verticalAxisName);
			UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.RegisterVirtualAxis(m_VerticalVirtualAxis);
		}
	}


	public void OnDrag(PointerEventData data)
	{
		Vector3 newPos = Vector3.zero;

		if (m_UseX)
		{
			int delta = (int)(data.position.x - m_StartPos.x);
			newPos.x = delta;
		}

		if (m_UseY)
		{
			int delta = (int)(data.position.y - m_StartPos.y);
			newPos.y = delta;
		}
		// Offsets are truncated to whole units, then held inside a circle: an offset of (300, 400)
		// with range 100 becomes (60, 80).
		transform.position = Vector3.ClampMagnitude(newPos, MovementRange) + m_StartPos;
		UpdateVirtualAxes(transform.position);
	}


	public void OnPointerUp(PointerEventData data)
	{
		transform.position = m_StartPos;
		UpdateVirtualAxes(m_StartPos);
	}


	public void OnPointerDown(PointerEventData data)
	{
		// The press re-centres the stick under the pointer only while the public isPointerDown
		// flag is set; otherwise it changes nothing.
		if (isPointerDown)
		{
			m_StartPos = data.position;
			transform.position = m_StartPos;
		}
	}

	void StartOver()
	{
		isDragging = true;
		// The current position becomes the new centre, so if the parent was moved before this call
		// the origin moves with it; both axes are reset to zero.
		m_StartPos = transform.position;
		transform.position = m_StartPos;
		UpdateVirtualAxes(m_StartPos);
	}
	void StopOver()
	{
		isDragging = false;
		transform.position = m_StartPos;
		UpdateVirtualAxes(m_StartPos);
	}

	public void OnMove(Vector3 movePosition)
	{
		// Positions are ignored unless StartOver has run more recently than StopOver.
		if (!isDragging)
		{ return; }
		Vector3 newPos = Vector3.zero;
		if (m_UseX)
		{
			int delta = (int)(movePosition.x - m_StartPos.x);
			newPos.x = delta;
		}

		if (m_UseY)
		{
			int delta = (int)(movePosition.y - m_StartPos.y);
			newPos.y = delta;
		}
		transform.position = Vector3.ClampMagnitude(newPos, MovementRange) + m_StartPos;
		UpdateVirtualAxes(transform.position);
	}

	void OnDisable()
	{
		// remove the joysticks from the cross platform input
		if (m_UseX)
		{
			m_HorizontalVirtualAxis.Remove();
		}
		if (m_UseY)
		{
			m_VerticalVirtualAxis.Remove();
		}
		// Cleared so the next OnEnable registers fresh axes.
		isRegistered = false;
	}

	void OnEnable()
	{
		CreateVirtualAxes();
	}
}
