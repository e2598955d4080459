using UnityEngine;

public class DestroyOnTime : MonoBehaviour {

    public float time;
	// Use this for initialization
	void Start () {
        // The delay is read once at Start; changing time afterwards has no effect.
        Destroy(gameObject, time);
	}
}
