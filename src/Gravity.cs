using UnityEngine;

public class Gravity : MonoBehaviour {

	public Vector3 NewGravity;

	// Use this for initialization
	void Start () {
		// Changes gravity for every rigidbody, not only this object.
		Physics.gravity = NewGravity;
	}
	
}
