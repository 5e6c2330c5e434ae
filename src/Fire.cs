/*
 * Each frame aims at the world point 45 units ahead of the main camera's screen centre. Shoot
 * spawns ammo one unit ahead of and one unit below the Camera object and launches it toward that
 * point.
 */
using UnityEngine;

public class Fire : MonoBehaviour {

	Vector3 target;
	Vector3 correctedTarget;
	GameObject myCamera;
	private Vector3 cameraPos;
	public GameObject ammo;
	public float speed;
	public AudioClip FiringSound;

	// Use this for initialization
	void Start () {
		myCamera = GameObject.Find ("Camera"); 
		target = new Vector3 (0, 0, 0);
		correctedTarget = new Vector3 (0, 0, 0);
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.F1)){
			Application.LoadLevel("World");
		}
		target = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		target.z= 45;
		target = Camera.main.ScreenToWorldPoint (target);
		cameraPos = new Vector3 (myCamera.transform.position.x, myCamera.transform.position.y - 1, myCamera.transform.position.z) + myCamera.transform.forward ;
		// Half the offset to the aim point; Shoot multiplies it by speed, so a longer offset
		// launches the ammo faster.
		correctedTarget = new Vector3((target.x - cameraPos.x), target.y - cameraPos.y, target.z - cameraPos.z) * 0.5f;
	}

	public void Shoot()
	{
		this.GetComponent<AudioSource>().PlayOneShot(FiringSound);
		GameObject ammoClone;
		ammoClone = (GameObject) Instantiate(ammo, cameraPos, Quaternion.identity);
		ammoClone.rigidbody.velocity = correctedTarget*speed;
	}
}
