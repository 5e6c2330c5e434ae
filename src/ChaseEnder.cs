/*
 * When triggerer enters, this disables the agent and following of the object named BadGuy and
 * moves BadGuy far away. It then fades the Body audio for five seconds before destroying itself,
 * and BadGuy too in Forest.
 */
using UnityEngine;

public class ChaseEnder : MonoBehaviour
{
	public GameObject triggerer;
	private bool triggered;
	private float Timer = 5f;

	void OnTriggerEnter(Collider collider)
	{
		GameObject other = collider.gameObject;
		if(other == triggerer)
		{
			triggered = true;
			NavMeshAgent agent = GameObject.Find("BadGuy").GetComponent<NavMeshAgent>();
			agent.enabled = false;
			GameObject.Find("BadGuy").GetComponent<EnemyNav>().following = false;
				GameObject.Find("BadGuy").transform.position = new Vector3(1000.0f, -1000.0f, 1000.0f);
		}
	}

	void Update()
	{
		if(triggered)
		{
			if(Timer > 0)
			{
				// At 0.25 per second over 5 seconds the volume drops by about 1.25 in all.
				GameObject.Find("Body").GetComponent<AudioSource>().volume-=0.25f * Time.deltaTime;
				Timer -= Time.deltaTime;
			}
			else
			{
				if(Application.loadedLevelName == "Forest")
				{
					Destroy(GameObject.Find("BadGuy"));
					Destroy(gameObject);
				}
				else
				{
					Destroy(gameObject);
				}
			}
		}
	}
}
