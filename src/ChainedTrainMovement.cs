using UnityEngine;

/// <summary>
/// Drives the chained train forward at its speed until ChainedTrainRaycast sets isBrake.
/// </summary>
public class ChainedTrainMovement : MonoBehaviour
{
    public float speed = 10;
    public bool isBrake;

    void Update()
    {
        if (!isBrake)
        {
            transform.position += transform.TransformDirection(Vector3.forward) * speed * Time.deltaTime;
        }
    }
}
