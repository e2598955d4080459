/*
 * On Awake, turns this object's Animator on by coin flip, otherwise leaves it unchanged.
 */
using UnityEngine;

public class AnimatorEnabler : MonoBehaviour {

	// Use this for initialization
	void Awake () {

        // Integer Random.Range excludes 2, so 0 and 1 are equally likely.
        switch (Random.Range(0, 2))
        {
            case 0:
                break;
            case 1:
                GetComponent<Animator>().enabled = true;
                break;
        }

	}
	

}
