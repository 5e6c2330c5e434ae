/*
 * While the object named Player is inside this trigger, sets SummonDisabled on the Launch
 * component of the object named Camera.
 */
using UnityEngine;

public class DisableBall : MonoBehaviour {
	
	private GameObject camObj;
	
	// Use this for initialization
	void Start () 
	{
		camObj = GameObject.Find("Camera");
	}
	
	void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.name == "Player")
		{
			camObj.GetComponent<Launch>().SummonDisabled = true;
		}
	}
	
	void OnTriggerExit(Collider collider)
	{
		if(collider.gameObject.name == "Player")
		{
			camObj.GetComponent<Launch>().SummonDisabled = false;
		}
	}
}
