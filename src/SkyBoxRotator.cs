/*
 * Each frame sets the skybox material's "_Rotation" value to the elapsed game time in seconds, so
 * it turns steadily.
 */
using UnityEngine;

public class SkyBoxRotator : MonoBehaviour 
{
	void Start () 
	{
	}

	void Update()
	{
		RenderSettings.skybox.SetFloat ("_Rotation", Time.time);
	}
}
