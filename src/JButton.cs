/*
 * Swaps the sprite on this object's Image to match a button state, one assigned sprite per public
 * method.
 */
using UnityEngine;
using UnityEngine.UI;

public class JButton : MonoBehaviour
{

	public Sprite Onver, normal, pressed, disable;

	public void OnPressed()
	{
		GetComponent<Image>().sprite = pressed;
	}
	public void OnNormal()
	{
		GetComponent<Image>().sprite = normal;
	}
	public void OnDisabled()
	{
		GetComponent<Image>().sprite = disable;
	}
	public void OnOver()
	{
		GetComponent<Image>().sprite = Onver;
	}

}
