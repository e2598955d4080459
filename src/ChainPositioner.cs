using UnityEngine;

public class ChainPositioner : MonoBehaviour {

    public Transform fixTo;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        // Only the position is copied each frame and rotation is left alone; fixTo must be
        // assigned.
        transform.position = fixTo.position;

	}
}
