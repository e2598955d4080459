/*
 * Each frame draws a forward debug ray 10 units long and prints the distance to any object the ray
 * hits within 10 units.
 */
using UnityEngine;

public class TestScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

    void Update()
    {
        RaycastHit hit;
        Vector3 fwd = transform.TransformDirection(Vector3.forward)*10;
        Debug.DrawRay(transform.position, fwd, Color.green);

        if (Physics.Raycast(transform.position, fwd, out hit, 10))            
        {
            print("Found an object - distance: " + hit.distance);
        }
    }
}
