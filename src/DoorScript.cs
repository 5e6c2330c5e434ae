/*
 * Drives a hinged door through the string states Closed, Open, Slammed and Locked. The player
 * entering or leaving the trigger calls Interact, which advances one step and registers the hinge
 * with PlayerStats. EnemyInteract reopens a Slammed door or knocks on a Locked one, and Open
 * forces the open state. Each call sets startTime and changingState, and Update then turns the
 * hinge over elapsed time.
 */
using UnityEngine;

public class DoorScript : SwitchScript {
	public float OpenSpeed;
	public float CloseSpeed;
	public float OpenAngle;
	public float ClosedAngle;
	public string position;
	public bool IsLevelEnder;
	public string NextLevel;
	
	public AudioClip OpenSound;
	public AudioClip CloseSound;
	public AudioClip LockSound;
	public AudioClip KnockingSound;
	
	private GameObject colliderObject;
	
	private GameObject myHinge;
	
	private Quaternion openQuat;
	private Quaternion closedQuat;
	
	private bool inRange;
	private bool changingState;
	private float interactPause;
	
	private float currentRotation;
	private float newRotation;

	private float startTime;
	
	private AudioSource audioSource;
	
	void Start () {
		audioSource  = GetComponent<AudioSource>();
		openQuat = Quaternion.Euler(new Vector3(0,OpenAngle, 0));
		closedQuat = Quaternion.Euler(new Vector3(0,ClosedAngle,0));
		myHinge = gameObject.transform.FindChild ("Hinge").gameObject; 
		
		inRange = false;
		// Starts positive, so a call on the first frame does nothing.
		interactPause = 0.02f;
	}
	
	void OnTriggerEnter(Collider collision)
	{
		colliderObject = collision.gameObject;
		if(colliderObject.name == "Player"){
			Interact ();
			colliderObject.GetComponent<PlayerStats>().door = myHinge;
			inRange= true;
		}
		if(colliderObject.name == "Body")
		{
		}
	}
	
	void OnTriggerExit(Collider collision)
	{
		colliderObject = collision.gameObject;
		if(colliderObject.name == "Player"){
			Interact ();
			colliderObject.GetComponent<PlayerStats>().door = null;
			inRange= false;
		}
	}
	
	/// <summary>
	/// Both trigger entry and exit call this, so walking in and out moves Closed to Open, then to
	/// Slammed.
	/// </summary>
	public override void Interact()
	{
		// startTime is reset even when the pause blocks the state change.
		startTime = Time.time;
		if(interactPause <= 0f){
			if(position == "Closed"){
				audioSource.PlayOneShot (OpenSound);
				position = "Open";
				changingState = true;
				
			}
			else if(position == "Open"){
				audioSource.PlayOneShot (CloseSound);
				position = "Slammed";
				changingState = true;
			}
			else if(position == "Slammed"){
				audioSource.PlayOneShot (LockSound);
				position = "Locked";
				changingState = true;
				if (IsLevelEnder) {
					Application.LoadLevel (NextLevel);
				}
			}
			// Update subtracts fixedDeltaTime once per frame, so the pause lasts about
			// 0.02/fixedDeltaTime frames, not 0.02 seconds.
			interactPause = 0.02f;	
		}
		
	}
	
	public void EnemyInteract()
	{
		startTime = Time.time;
		if(interactPause <= 0f){
			if(position == "Closed"){
				audioSource.PlayOneShot (OpenSound);
				position = "Open";
				changingState = true;
				
			}
			else if(position == "Slammed"){
				audioSource.PlayOneShot (CloseSound);
				position = "Open";
				changingState = true;
			}
			else if(position == "Locked"){
				// A Locked door keeps its state; the knock clip loops until Open calls Stop.
				audioSource.loop = true;
				audioSource.clip = KnockingSound;
				audioSource.Play();
			}
			interactPause = 0.02f;	
		}
		
	}

	public void Open()
	{
		startTime = Time.time;
		
		if(interactPause <= 0f){
			audioSource.Stop ();
			audioSource.PlayOneShot (OpenSound);
			position = "Open";
			changingState = true;
			
		}
		// Unlike Interact and EnemyInteract, this resets the pause even when the call is blocked.
		interactPause = 0.02f;	
		
	}
	
	private void Update(){
		interactPause -= Time.fixedDeltaTime;
		if(changingState){
			if(position == "Open"){
				
				// With OpenSpeed 2, one second after startTime the hinge is halfway from the
				// closed to the open rotation.
				float fraction = (Time.time - startTime) /OpenSpeed;
				
				// Stops once the Euler y falls to OpenAngle or below, so the hinge must turn to a
				// lower y when opening.
				if(myHinge.transform.localRotation.eulerAngles.y > OpenAngle){
					myHinge.transform.localRotation = Quaternion.Slerp(closedQuat, openQuat,fraction);
				}
				else{
					myHinge.transform.localRotation = Quaternion.Euler(new Vector3(0,OpenAngle, 0));
					changingState = false;
				}
				
			}
			
			else if(position == "Slammed"){
				float fraction = (Time.time - startTime)/CloseSpeed;
				
				
				if(myHinge.transform.localRotation.eulerAngles.y < ClosedAngle){
					myHinge.transform.localRotation = Quaternion.Slerp(openQuat,closedQuat,fraction);
					
				}
				else{
					// Once the door is shut, the door, its hinge and the Door child go to the
					// NonPlayer layer before it locks and may load NextLevel.
					this.gameObject.layer = LayerMask.NameToLayer("NonPlayer");
					myHinge.layer = LayerMask.NameToLayer("NonPlayer");
					myHinge.transform.FindChild("Door").gameObject.layer = LayerMask.NameToLayer("NonPlayer");
					myHinge.transform.localRotation = Quaternion.Euler (new Vector3(0,ClosedAngle,0));
					changingState = false;
					
					audioSource.PlayOneShot (LockSound);
					position = "Locked";
					changingState = true;
					if (IsLevelEnder) {
						Application.LoadLevel (NextLevel);
					}
					
				}
			}
			
		}
	}
}
