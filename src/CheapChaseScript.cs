/*
 * Pushes a rigidbody toward the object named Player and caps its velocity at ChaseSpeed or
 * SearchingSpeed. It retargets to the player's current position every FindTargetTimer seconds, or
 * every frame while foundTarget or reachedTarget is set.
 */
using UnityEngine;

public class CheapChaseScript : MonoBehaviour {

	public string TargetName;
	public float Acceleration;
	public float SearchingSpeed;
	public float ChaseSpeed;
	public float GrabRange;
	public float FindTargetTimer;
	
	private GameObject Target;
	private float timer;
	
	private Vector3 LastKnownPosition;
	
	private bool following;
	
	private float speed;

	public bool foundTarget;
	public bool reachedTarget;

	// Use this for initialization
	void Start () 
	{
		Target = GameObject.Find("Player");
		LastKnownPosition = Target.transform.position;
		timer = FindTargetTimer;
		following = true;
		foundTarget = false;
		reachedTarget = false;
	}
	
	// Update is called once per frame
	void Update ()
	{

		// Reached means within GrabRange of the last known position, not of the player itself.
		reachedTarget = Mathf.Abs((LastKnownPosition - transform.position).magnitude) < GrabRange;

		timer-=Time.deltaTime;
		if((timer < 0f)||(foundTarget)||(reachedTarget))
		{
			LastKnownPosition = Target.transform.position;
			timer = FindTargetTimer;
		}	
		
		if(following)
		{
			transform.LookAt(LastKnownPosition);
			// Applied after LookAt, so the -90 X tilt is relative to facing the target.
			transform.rotation *= Quaternion.Euler(-90,0,0);
			Vector3 desiredDir = (LastKnownPosition - transform.position).normalized;
			Vector3 force = desiredDir * Acceleration * Time.fixedDeltaTime;
			gameObject.rigidbody.AddForce(force);
			if(foundTarget)
			{
				speed = ChaseSpeed;
			}
			else
			{
				speed = SearchingSpeed;
			}
			
			
			Vector3 directionalVelocity = gameObject.rigidbody.velocity;
			// Only scales velocity down; a magnitude is never negative, so Abs changes nothing.
			if(Mathf.Abs(directionalVelocity.magnitude) > speed)
			{
				gameObject.rigidbody.velocity = gameObject.rigidbody.velocity.normalized * speed;
			}
			
		}
	}
}
