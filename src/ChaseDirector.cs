/*
 * Each frame scales the predator's NavMeshAgent speed by its distance to the prey and boosts the
 * prey's PlayerStats speed when close, restoring the defaults outside EmpathyRange.
 */
using UnityEngine;

public class ChaseDirector : MonoBehaviour {

	public GameObject Predator;
	public GameObject Prey;
	public float EmpathyRange;

	private float preySpeed;
	private float predatorSpeed;
	public float preyDefaultSpeed;
	public float predatorDefaultSpeed;

	// Use this for initialization
	void Start () {
		// The prey's default is read from its PlayerStats, which replaces the Inspector value.
		preyDefaultSpeed = Prey.GetComponent<PlayerStats>().Speed;
		preySpeed = preyDefaultSpeed;
		predatorSpeed = predatorDefaultSpeed;
	}
	
	// Update is called once per frame
	void Update () {
		float distance = Mathf.Abs((Predator.transform.position - Prey.transform.position).magnitude);

		if(distance < EmpathyRange)
		{
			// Linear in distance plus a floor of 1/20 of the default: with default 10 and range
			// 20, distance 10 gives 10*0.5+0.5 = 5.5.
			predatorSpeed = predatorDefaultSpeed * (distance/EmpathyRange)+(predatorDefaultSpeed / 20);
			if(distance < EmpathyRange/2)
			{
				preySpeed = preyDefaultSpeed * 1.5f;
			}
			else
			{
				preySpeed = preyDefaultSpeed;
			}

			if(predatorSpeed > predatorDefaultSpeed)
			{
				predatorSpeed = predatorDefaultSpeed;
			}
			Prey.GetComponent<PlayerStats>().Speed = preySpeed;
			Predator.GetComponent<NavMeshAgent>().speed = predatorSpeed;
		}
		else
		{
			preySpeed = preyDefaultSpeed;
			Prey.GetComponent<PlayerStats>().Speed = preySpeed;
			Predator.GetComponent<NavMeshAgent>().speed = predatorDefaultSpeed;
			Predator.GetComponent<NavMeshAgent>().acceleration = predatorDefaultSpeed * 2;
		}




	}
}
