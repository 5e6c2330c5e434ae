using UnityEngine;

public class GhostTimer : MonoBehaviour {

	public float timer;
	public GameObject TheAwakened;

	// Use this for initialization
	void Start () {
		// Overwrites any inspector value with 2 seconds.
		timer = 2f;
	}
	
}
