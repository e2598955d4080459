/*
 * At start, links the chains array into one physics chain: each element gets a ConfigurableJoint
 * whose connected body is the next element's Rigidbody.
 */
using UnityEngine;

public class CreatChain : MonoBehaviour {

    public GameObject[] chains;
    // Use this for initialization
    void Start () {

        AddConfigurableJoint();

    }

    void AddConfigurableJoint()
    {
        for (int i = 0; i < chains.Length; i++)
        {
            Debug.Log("Adding");
            // Elements stay inactive while their joints are added and wired, then are reactivated
            // together.
            chains[i].gameObject.SetActive(false);
            chains[i].AddComponent<ConfigurableJoint>();

        }

        for (int i = 0; i < chains.Length; i++)
        {
            // The last element has no successor, so its joint gets no connected body.
            if (i < chains.Length - 1)
            {
                chains[i].GetComponent<ConfigurableJoint>().connectedBody = chains[i + 1].GetComponent<Rigidbody>();
            }

        }
        foreach (GameObject chain in chains)
        {
            chain.SetActive(true);
        }

    }
    // Update is called once per frame
    void Update () {
	
	}
}
