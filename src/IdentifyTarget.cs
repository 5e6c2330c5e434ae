/*
 * Relays trigger contacts to the parent's CheapChaseScript: when a collider whose GameObject name
 * equals TargetName enters, foundTarget becomes true, and when it leaves, false.
 */
using UnityEngine;

public class IdentifyTarget : MonoBehaviour {
    
    CheapChaseScript chaseScript;

	// Use this for initialization
	void Start () {
        
        // Must find the component in Start, because both trigger handlers read chaseScript.
        chaseScript = transform.parent.GetComponent <CheapChaseScript>();

	}
	
	void OnTriggerEnter(Collider collider)
    {
        GameObject objectInSight = collider.gameObject;

        if (objectInSight.name == chaseScript.TargetName)
        {
            chaseScript.foundTarget = true;
        }
    }

    void OnTriggerExit(Collider collider)
    {
        GameObject objectInSight = collider.gameObject;

        if (objectInSight.name == chaseScript.TargetName)
        {
            chaseScript.foundTarget = false;
        }
    }
}
