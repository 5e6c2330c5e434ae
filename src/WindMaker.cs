/*
 * Starts the wind sound and the ball's constant force when the player enters this trigger; the
 * ball leaving a trigger named WindEnder turns the force off and destroys this object's parent.
 */
using UnityEngine;

public class WindMaker : MonoBehaviour {
	
	public GameObject Player;
	public GameObject Ball;
	public GameObject Wind;
	
	private GameObject colliderObject;
	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter (Collider collision) {
		
		colliderObject = collision.gameObject;
		
		if (colliderObject == Player) {
			Wind.GetComponent<AudioSource>().Play();
			Ball.GetComponent<ConstantForce>().enabled = true;
		}
	}
	
	void OnTriggerExit (Collider collision) {

		colliderObject = collision.gameObject;
		
		if (name == "WindEnder" && colliderObject == Ball) {
			Ball.GetComponent<ConstantForce>().enabled = false;
			
			Destroy(this.transform.parent.gameObject);
		}
	}
}
