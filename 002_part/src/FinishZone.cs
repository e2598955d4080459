using UnityEngine;
using System.Collections;

public class FinishZone : MonoBehaviour {

    public GameObject[] effectObjs;

    void OnTriggerEnter(Collider other)
    {
        // Any car controller or Player-tagged collider triggers this, and each entry starts
        // another coroutine.
        if (other.GetComponent<RCC_CarControllerV3>() || other.tag == "Player")
        {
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
