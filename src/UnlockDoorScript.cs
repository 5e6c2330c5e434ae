using UnityEngine;

/// <summary>
/// Once the player enters the trigger, Timer counts down; then TargetDoor opens and this object
/// destroys itself, so it fires only once.
/// </summary>
public class UnlockDoorScript : MonoBehaviour {

	public GameObject TargetDoor;							//The Door to be opened/deleted
	public float Timer;										//Time before the door opens
	
	private GameObject Player;								//Player Object
	private bool triggered;
	// Use this for initialization
	void Start () {
		Player = GameObject.Find("Player");
		triggered = false;
	}
	
	void OnTriggerEnter(Collider collider) {
		// Later entries are ignored, and the countdown keeps running after the player leaves.
		if (collider.gameObject == Player && !triggered)
		{
			triggered = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (triggered) {
			Timer -= Time.deltaTime;
			if (Timer <= 0)
			{
				TargetDoor.GetComponent<DoorScript>().Open();
				Destroy(this.gameObject);
			}
		}
	}
}
