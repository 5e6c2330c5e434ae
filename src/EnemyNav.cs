/*
 * Steers a NavMeshAgent depending on the object's name. BadGuy and BallGuide chase Target while
 * following, and BallGuide returns from a pivot to its previous target. The car drives to Target
 * until it arrives or Target is Player, then enables Killer's CheapChaseScript and disables
 * itself.
 */
using UnityEngine;

public class EnemyNav : MonoBehaviour {

	public GameObject Target;
	public bool following;
	public GameObject Killer;

	private GameObject mainTarget;
	private Vector3 targetPoint;
	private NavMeshAgent agent;
	private bool atDestination;


	// Use this for initialization
	void Start () 
	{
		agent = GetComponent<NavMeshAgent>();
		agent.updateRotation = true;
		atDestination = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
	if(((gameObject.name == "BadGuy")||(gameObject.name == "BallGuide")) && following)
		{
				agent.enabled = true;

				
				targetPoint = Target.transform.position;
				
				agent.SetDestination(targetPoint);
		}
		else
		{
			// Computed only when not chasing; within 7 units counts as arrived.
			atDestination = (Mathf.Abs((Target.transform.position - transform.position).magnitude) < 7f);

		}

		if(gameObject.name == "BallGuide")
		{
			if(Target.name == "pivot")
			{
				// Horizontal distance only, ignoring height.
				float distance = Mathf.Abs((new Vector2(Target.transform.position.x,Target.transform.position.z) - new Vector2(transform.position.x,transform.position.z)).magnitude);
				if( distance < 1f)
				{
					Target = mainTarget;
					agent.ResetPath();
				}
			}
			else
			{
				// Remembers the last non-pivot target to restore once the pivot is reached.
				mainTarget = Target;
			}
		}

		if(gameObject.name == "car")
		{
			if((following)||(atDestination))
			{
				targetPoint = Target.transform.position;
				
				agent.SetDestination(targetPoint);

				if((Target.name == "Player")||(atDestination))
				{
					targetPoint = transform.position;

					agent.SetDestination(targetPoint);
					following = false;
					Killer.GetComponent<CheapChaseScript>().enabled = true;
					// Killer is placed 4 units along -X and 0.5 up from the car.
					Killer.transform.position = gameObject.transform.position + new Vector3(-4,0.5f,0);
					enabled = false;
				}
			}
		}
	}
}
