/*
 * Exposes a Target object field for the scene to assign.
 */
using UnityEngine;

public class AwakeTrigger : MonoBehaviour {

	public GameObject Target;
	
	void Start () {
	
	}
	
	void OnAwaken(){


	}
}
