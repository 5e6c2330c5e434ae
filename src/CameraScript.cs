using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The camera's reach, a trigger collider on the Camera: tells Launch whether a rigidbody other than
/// the player's own is inside it, and which of those is nearest the centre of the view.
/// </summary>
public class CameraScript : MonoBehaviour {

	private List<GameObject> inReach = new List<GameObject>();		//Objects with a rigidbody inside the reach

	public bool colliding {
		get { return inReach.Count > 0; }
	}

	void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.rigidbody && !inReach.Contains(collider.gameObject))
		{
			inReach.Add(collider.gameObject);
		}
	}

	void OnTriggerExit(Collider collider)
	{
		inReach.Remove(collider.gameObject);
	}

	/// <summary>
	/// Of the objects in reach, the one at the least angle from the camera's forward.
	/// </summary>
	public GameObject FindClosestToCenter()
	{
		GameObject closest = null;
		float closestAngle = 180;
		foreach (GameObject item in inReach)
		{
			float angle = Vector3.Angle(item.transform.position - transform.position, transform.forward);
			if (angle <= closestAngle)
			{
				closest = item;
				closestAngle = angle;
			}
		}
		return closest;
	}
}
