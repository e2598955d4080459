/*
 * Each frame casts a ray up to 50 units along the object's forward axis. By the exact name of the
 * object hit, it sets isBrake on the parent ChainedTrainMovement, and the finish point also
 * schedules level completion.
 */
using UnityEngine;
using UnityEngine.UI; 

public class ChainedTrainRaycast : MonoBehaviour
{
    private float dist;      
    // Use this for initialization
    void Start()
    {
        dist = 50;
    }

    void LevelComplete()
    {
        GameManager.instance.OnLevelCompleted();
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        // The scaled vector sets the drawn debug ray's length; the cast itself is limited by dist.
        Vector3 fwd = transform.TransformDirection(Vector3.forward) * dist;
        Debug.DrawRay(transform.position, fwd, Color.green);

        if (Physics.Raycast(transform.position, fwd, out hit, dist))
        {
            if (hit.collider.gameObject.name == "ChainedTrainStopper")
            {
                GetComponentInParent<ChainedTrainMovement>().isBrake = true;
            }
            if (hit.collider.gameObject.name == "SignalExitCollider")
            {
                GetComponentInParent<ChainedTrainMovement>().isBrake = true;
            }
            if (hit.collider.gameObject.name == "ChainedTrainFinishPoint")
            {
                GetComponentInParent<ChainedTrainMovement>().isBrake = true;

                // Invoke finds the method by its string name, so renaming LevelComplete stops
                // completion without a compile error.
                Invoke("LevelComplete", 4);
            }
        }
    }
}
