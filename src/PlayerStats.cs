using UnityEngine;

/// <summary>
/// The player's speed, the door in reach, and what is underfoot, worked out from the collisions the
/// engine reports.
/// </summary>
public class PlayerStats : MonoBehaviour {

	public float Speed;										//Walking speed, read by TankController and ChaseDirector
	public GameObject door;									//Hinge of the door the player stands at, set by DoorScript
	public bool grounded;									//Standing on something
	public bool onBall;										//Standing on the Ball
	public Vector3 forward = Vector3.up;					//Normal of the surface underfoot

	void OnCollisionStay(Collision collision)
	{
		// Only something underfoot counts: the contact's normal points up.
		if (collision.contacts[0].normal.y > 0.5f)
		{
			forward = collision.contacts[0].normal;
			onBall = collision.gameObject.name == "Ball";
			grounded = !onBall;
		}
	}

	void OnCollisionExit(Collision collision)
	{
		grounded = false;
		onBall = false;
	}
}
