/*
 * When Triggerer enters, wakes BadGuy: it flips BadGuy's following flag, lights its first two
 * children, enables its third child's collider and plays the car starter. A countdown then ends
 * with BadGuy's sound and this object's destruction.
 */
using UnityEngine;

public class CarTrigger : MonoBehaviour {

	public GameObject Triggerer;
	public GameObject BadGuy;
	public GameObject CarStarter;
	public float CarStartTimer;
	private float timer;

	// Use this for initialization
	void Start () {
		// Idle value: above 90 arms OnTriggerEnter, so CarStartTimer must be under 90 for Update
		// to count it down.
		timer = 100;
	}
	
	// Update is called once per frame
	void Update () {
		if(timer < 90)
		{
			if(timer > 0)
				timer-=Time.deltaTime;
			else
			{
				BadGuy.GetComponent<AudioSource>().Play();
				Destroy(gameObject);
			}
		}
	}

	void OnTriggerEnter(Collider collider)
	{
		if(timer > 90)
		{
			GameObject other = collider.gameObject;
			if(other == Triggerer)
			{
				BadGuy.GetComponent<EnemyNav>().following = !BadGuy.GetComponent<EnemyNav>().following;
				BadGuy.transform.GetChild(0).GetComponent<Light>().enabled = true;
				BadGuy.transform.GetChild(1).GetComponent<Light>().enabled = true;
				BadGuy.transform.GetChild(2).GetComponent<SphereCollider>().enabled = true;
				CarStarter.GetComponent<AudioSource>().Play();
				timer = CarStartTimer;
			}
		}
	}
}
