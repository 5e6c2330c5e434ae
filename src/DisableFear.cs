/*
 * While Player is inside, sets CryingDisabled on Game's TankController; entering also sets
 * Checkpoint on Arms' KidnapEvent, which leaving does not clear.
 */
using UnityEngine;

public class DisableFear : MonoBehaviour {

	private GameObject game;

	// Use this for initialization
	void Start () 
	{
		game = GameObject.Find("Game");
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.name == "Player")
		{
			game.GetComponent<TankController>().CryingDisabled = true;
			GameObject.Find ("Arms").GetComponent<KidnapEvent>().Checkpoint = true;
		}
	}

	void OnTriggerExit(Collider collider)
	{
		if(collider.gameObject.name == "Player")
		{
			game.GetComponent<TankController>().CryingDisabled = false;
		}
	}
}
