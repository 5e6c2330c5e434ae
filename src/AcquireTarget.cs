/*
 * Hands Target to the parent's EnemyNav once that object enters this trigger.
 */
using UnityEngine;

public class AcquireTarget : MonoBehaviour {

	public GameObject Target;

	void OnTriggerEnter(Collider collider)
	{
		GameObject other = collider.gameObject;
		if(other == Target)
		{
			transform.parent.GetComponent<EnemyNav>().Target = Target;
		}
	}
}
