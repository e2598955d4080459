using UnityEngine;
using System.Collections;

public class FinishZone : MonoBehaviour {

    public GameObject[] effectObjs;
    private bool isReached;

    void OnTriggerEnter(Collider other)
    {
        // Any car controller or Player-tagged collider triggers this; only the first entry starts
        // the effects and the completion.
        if (!isReached && (other.GetComponent<RCC_CarControllerV3>() || other.tag == "Player"))
        {
            isReached = true;
            StartCoroutine(EnableEffects());
        }
    }

    IEnumerator EnableEffects()
    {
        foreach(GameObject obj in effectObjs)
        {
            // Effects appear one by one, 0.2 s apart. AI stops after the last one, and completion
            // follows 3 s later.
            yield return new WaitForSeconds(0.2f);
            obj.SetActive(true);
        }
        
        GameManager.instance.DisableAI();
        yield return new WaitForSeconds(3);
        GameManager.instance.OnLevelCompleted();
    }
	
}
