/*
 * Wakes objects named Vent when this object, or its parent when it has one, hits them faster than
 * interactiveSpeed. A hit turns the other body non-kinematic and lists each Vent once; MakeGhost
 * then counts down every listed GhostTimer each frame until it reaches zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class WakeUp : MonoBehaviour {
	
	public float interactiveSpeed;							//The Speed the ball needs to be traveling to wake up the victim
	private List<GameObject> victims;						//List of victims
	private bool hasVictims;								//bool
	
	private GameObject Player;
	// Use this for initialization
	void Start () {
		victims = new List<GameObject>();
		Player = GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update () {
		if (hasVictims)
		{
			hasVictims = false;
			MakeGhost();
		}
	}
	
	void MakeGhost()
	{
		// Looping over a copy lets finished victims be removed from the list mid-loop.
		foreach(GameObject looper in victims.ToArray())
		{
			looper.GetComponent<GhostTimer>().timer -= Time.deltaTime;
			if (looper.GetComponent<GhostTimer>().timer <= 0)
			{
				if (looper.GetComponent<GhostTimer>().TheAwakened)
				{
					looper.GetComponent<GhostTimer>().TheAwakened.SetActive(true);
				}
				looper.layer = LayerMask.NameToLayer("NonPBE");
				victims.Remove(looper);
			}
		// Set once per remaining element, so Update keeps ticking only while the list still held
		// something this frame; an empty list stops the countdown.
		hasVictims = true;
		}
	}
	
	void OnTriggerEnter(Collider collider) {
		GameObject col = collider.gameObject;
		GameObject pObject;
		// Speed is read from the parent's body when this collider sits under one.
		if (this.gameObject.transform.parent)
			{pObject = this.gameObject.transform.parent.gameObject;}
		else
			{pObject = this.gameObject;}

		if (col.rigidbody)
		{
			if (pObject.rigidbody.velocity.magnitude > interactiveSpeed)
			{
				col.rigidbody.isKinematic = false;
				// Contains keeps a Vent from being listed twice and counted down twice per frame.
				if (col.name == "Vent" && !victims.Contains(col))
				{
					victims.Add(col);
					MakeGhost();
				}
			}
		}
	}
	
	void OnCollisionEnter(Collision collision) {
		GameObject col = collision.gameObject;
		GameObject pObject;
		if (this.gameObject.transform.parent)
			{pObject = this.gameObject.transform.parent.gameObject;}
		else
			{pObject = this.gameObject;}

		if (col.rigidbody)
		{
			if (pObject.rigidbody.velocity.magnitude > interactiveSpeed)
			{
				col.rigidbody.isKinematic = false;
				if (col.name == "Vent" && !victims.Contains(col))
				{
					victims.Add(col);
					MakeGhost();
				}
			}
		}
	}
}
