/*
 * After each frame's updates, pins this object 0.29 above the object named Ball with zero
 * rotation.
 */
using UnityEngine;

public class FixedRotation : MonoBehaviour {

	Quaternion fixedRotation = Quaternion.Euler(new Vector3(0,0,0));
	// Use this for initialization
	void Start () {
	
	}
	
	void LateUpdate()
	{
		transform.position = GameObject.Find("Ball").transform.position + new Vector3(0,0.29f,0);
		transform.rotation = fixedRotation;

	}
}
