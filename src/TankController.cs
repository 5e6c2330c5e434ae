using UnityEngine;

/// <summary>
/// Per-frame player controller. It reads gamepad or keyboard and mouse input, applies its own
/// gravity and movement forces to the Player rigidbody, turns the body and camera anchor, and
/// switches the summon and fear screen effects.
/// </summary>
public class TankController : MonoBehaviour {
	
	//Variables - Editable
	public float Speed;										//How fast the Player's "Tank" should move forward and backward
	public float FallSpeed;									//How fast the Player falls down
	public float JumpSpeed;									//How fast the player jumps up
	public float BallJump; 									//How fast the player jumps up off the ball
	public float AirVelocity;								//How fast you accelerate onto the ball after jumping off it
	public GameObject Player0;								//Player 1 Object
	public GameObject lookerObj;
	public Texture2D Crosshair;								//Variables
	public float TerminalVel = 100f;						//The ball's speed before it stops speeding up
	
	public bool CryingDisabled;
	public Vector3 forward = new Vector3(0,0,0);			//The Forwards Direction of the player
	//Private Variables
	private float leftH;									//Left Stick input horizontal
	private float rightH;									//Right Stick input horizontal
	private float leftV;									//Left Stick input vertical
	private float rightV;									//Right Stick input vertical
	private float rightTrigger;								//Right Trigger Input
	private float leftTrigger;								//Left Trigger Input
	private float tempRotX;									//Temporary variable used for rotating the player via the right stick
	private float tempRotY;									//Same
	private Vector3 gravity = new Vector3(0,0,0);			//The player's downward force
	private Vector3 tankMovement = new Vector3(0,0,0);		//The "temporary" position we're giving the character
	private Vector3 vectorZero = new Vector3(0,0,0);		//Vector of 0's used for resetting force
	private bool rightBumper;								//Input for the bumpers
	private bool leftBumper;
	private bool start;										//Input for the start button
	private bool aBtn;										//ABXY respectively...
	private bool bBtn;
	private bool xBtn;
	private bool pressedTrigger;							//Another trigger input whatever
	private bool rightStickPress;
	private bool back;
	private Vector3 tempY;									//Temporary variable used for various purposes
	private Quaternion camPrevRotation;						//Saved Rotations for the Camera & Player
	private Quaternion prevRotation;
	private float terminalVel;								//Tells Launch what TerminalVel is
	private float stickTimer;								//Timer for sticky stuff (like the ball dumb)
	private float ballRespawnTimer;							//Timer for respawning the ball
	private bool imNotCrying;								//Shout out to the single bois
	private bool imNotScared;			 					//Fear of the badGuy (may be referring to monsters instead)
	private bool invert;									//Inverts up/down controls
	private Transform tempTrans;							//Finds transforms
	private float speedModifier0;							//Run speed modifier
	private float speedModifier1;							//Ditto
	private int sx, sy;										//Screen size
	private GameObject runner;								//Player 1
	private GameObject gunner;								//Player 2
	private GameObject badGuy;								//Monster of course
	private GameObject pivot;								//Camera's pivot
	private GameObject anchor;								//Camera's anchor
	private GameObject lookAtThis;							//Transform the camera looks at when looking at the ball
	private GameObject game;								//Game object we use for the game bool
	private GameObject camObj;								//The camera object
	private GameObject decoyTower;							//Lights for the Hall of Mirrors puzzle
	private Quaternion runnerRot;
	
	//Money
	public int Money;										//In-Game Returned Money
	
	// Use this for initialization
	void Start () {
		CryingDisabled = false;
		// This may be null in scenes without a monster, so the fear check tests it before use.
		badGuy = GameObject.Find("BadGuy");
		
		imNotCrying = true;
		imNotScared = true;
		
		// Working copy of TerminalVel. Holding the run button raises it to 1.5 times the editor
		// value, and it is reset to the editor value on any frame the button is not held.
		terminalVel = TerminalVel;
		game = GameObject.Find("Game");
		runner = GameObject.Find("Player");
		camObj = GameObject.Find("Camera");
		pivot = camObj.transform.FindChild("pivot").gameObject;
		anchor = GameObject.Find ("anchor");
		lookAtThis = GameObject.Find("LookAtThis");
		camPrevRotation = camObj.transform.rotation;
		// Yaw and pitch are kept in these floats and built up from look input, rather than read
		// back from the transform each frame.
		tempRotX = runner.transform.rotation.eulerAngles.y;
		tempRotY = runner.transform.rotation.eulerAngles.x;
		tempTrans = camObj.transform;
		
		invert = false;
		pressedTrigger = false;
		stickTimer = .5f;
		ballRespawnTimer = 1 + Random.Range(0,35)/10f;
		
		sx = Screen.width;
		sy = Screen.height;
	}
	
	void OnGUI () {
	}
	
	/// <summary>
	/// Sets yaw from the given rotation while keeping the body upright. It also overwrites the
	/// stored yaw and pitch so the next look input carries on from the new heading instead of
	/// snapping back.
	/// </summary>
	public void ForceRotatePlayer(Quaternion direction, float newY)
	{
		runner.transform.rotation = Quaternion.Euler(0, direction.eulerAngles.y, 0);
		tempRotX = direction.eulerAngles.y;
		tempRotY = newY;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// While the pause menu is open no input is read and no forces are added, but angular
		// velocity is still cleared at the end of Update.
		if (!game.GetComponent<MenuScript>().pauseMenu)
		{
			// Runs once, for controller 1, and the input axis names are built with the suffix i +
			// 1.
			for(int i = 0; i < 1; i++) {
				// Any connected joystick switches the whole scheme to gamepad; otherwise keyboard
				// and mouse are used.
				if (Input.GetJoystickNames().Length != 0)
				{
					leftH = Input.GetAxis ("LeftStickHorizontal" + (i + 1));
					leftV = Input.GetAxis ("LeftStickVertical" + (i + 1));
					
					rightH = Input.GetAxis ("RightStickHorizontal" + (i + 1));
					rightV = Input.GetAxis ("RightStickVertical" + (i + 1));
					
					rightBumper = Input.GetButton ("RightBumper" + (i + 1));
					leftBumper = Input.GetButton("LeftBumper" + (i + 1));
					start = Input.GetButton("Start" + (i + 1));
					
					rightTrigger = Input.GetAxis("RightTrigger1");
					leftTrigger = Input.GetAxis("LeftTrigger" + (i + 1));
					xBtn = Input.GetButtonDown("X1");
					rightStickPress = Input.GetButtonDown("RightStickPress1");
					back = Input.GetButtonDown("Back" + (i + 1));
					
				}
				else
				{
					leftH = 0;
					leftV = 0;
					
					// S is checked after W and D after A, so when both keys of a pair are held the
					// later one wins.
					if (Input.GetKey(KeyCode.W)) {
						leftV = 1;
					}
					
					if (Input.GetKey(KeyCode.S)) {
						leftV = -1;
					}
					
					if (Input.GetKey(KeyCode.A)) {
						leftH = -1;
					}
					
					if (Input.GetKey(KeyCode.D)) {
						leftH = 1;
					}
					
					rightH = 0;
					rightV = 0;
					
					// Mouse deltas are scaled by 0.6 so they sit near stick range before the
					// shared look code multiplies them by deltaTime * 100.
					rightV = Input.GetAxis ("Mouse Y") / 100 * 60;
					rightH = Input.GetAxis ("Mouse X") / 100 * 60;
					
					rightBumper = Input.GetKey (KeyCode.Space);
					leftBumper = Input.GetKey (KeyCode.LeftShift);
					start = Input.GetKeyDown (KeyCode.Escape);
					xBtn = Input.GetKey (KeyCode.E);
				}
				
				if (leftTrigger > 0.5f) {
					camObj.GetComponent<Launch>().DropBall();
				}
				
				// One squeeze of the right trigger is one use: pressedTrigger holds until it is let go.
				if (rightTrigger > 0.5f) {
					if (!pressedTrigger) {
						camObj.GetComponent<Launch>().UseBall();
						pressedTrigger = true;
					}
				}
				else {
					pressedTrigger = false;
				}
				
				if (xBtn)
				{
					if (runner.GetComponent<PlayerStats>().door)
					{
						// Only doors without a parent are interacted with.
						if (!runner.GetComponent<PlayerStats>().door.transform.parent)
						{
							SwitchScript tempSwitch = runner.GetComponent<PlayerStats>().door.GetComponent<SwitchScript>();
							tempSwitch.Interact();
						}
					}
				}
				
				if (back)
				{
					if (invert)
						invert = false;
					else
						invert = true;
				}
				
				//----------Player Character Controller---------//
				if (gravity.y < terminalVel) {
					if (Application.loadedLevelName != "Forest") {
					// The downward force grows by FallSpeed * 30 each frame until it is cleared.
					// The Forest level gets none.
					gravity -= new Vector3(0, FallSpeed * 30, 0);
					}
				}
				
				// Standing on the ground or on the ball clears the built-up fall force, so it
				// starts again from zero on the next fall.
				if (runner.GetComponent<PlayerStats>().grounded || runner.GetComponent<PlayerStats>().onBall) {
						gravity *= 0;
				}
					
				runner.rigidbody.AddForce(gravity);
				
				// Holding summon counts down ballRespawnTimer. The ball is summoned only once per
				// hold, because imNotCrying stays false until the button is released.
				if (rightBumper) {
					
					ballRespawnTimer -= Time.deltaTime;
					if (ballRespawnTimer <= 0)
					{
					if (imNotCrying)
					{
					imNotCrying = false;
					camObj.GetComponent<Launch>().SummonBall();
					}
					}
					
					camObj.GetComponent<Vignetting>().enabled = true;
					camObj.GetComponent<Bloom>().enabled = true;
					camObj.GetComponent<DepthOfFieldScatter>().enabled = true;
				}
				else {
					
					// After release the effects stay on while the monster is within 10 units,
					// unless CryingDisabled is set. The fear sound plays only on entering range,
					// because imNotScared is cleared after it plays.
					bool scared = false;
					if (badGuy)
					{
					Vector3 badDistance = runner.transform.position - badGuy.transform.position;
					if (Mathf.Abs(badDistance.magnitude) < 10 && !CryingDisabled)
					{
						if (imNotScared)
						{
						camObj.GetComponent<Vignetting>().enabled = true;
						camObj.GetComponent<Bloom>().enabled = true;
						camObj.GetComponent<DepthOfFieldScatter>().enabled = true;
						runner.audio.Play();
						}
						imNotScared = false;
						scared = true;
					}
					}
					
					// Leaving both summon and fear re-arms summoning and fear, picks a new summon
					// delay and stops the fear sound.
					if (!scared)
					{
					imNotCrying = true;
					imNotScared = true;
					ballRespawnTimer = 1 + (Random.Range(0, 16) / 10f);
				
					camObj.GetComponent<Vignetting>().enabled = false;
					camObj.GetComponent<Bloom>().enabled = false;
					camObj.GetComponent<DepthOfFieldScatter>().enabled = false;
					runner.audio.Stop();
					}
				}
				
				if (leftBumper) {
					terminalVel = TerminalVel * 1.5f;
					speedModifier0 = runner.GetComponent<PlayerStats>().Speed * 1.75f;
					camObj.GetComponent<Camera>().fieldOfView = 60;
				}
				else {
					terminalVel = TerminalVel;
					speedModifier0 = runner.GetComponent<PlayerStats>().Speed;
					camObj.GetComponent<Camera>().fieldOfView = 60;
					camObj.GetComponent<Vignetting>().enabled = rightBumper || !imNotScared;
					camObj.GetComponent<Fisheye>().enabled = false;
				}
				
				runnerRot = runner.transform.rotation;
				// Input is turned into the body's facing, then normalized so diagonal input moves
				// no faster than straight input.
				tankMovement = runnerRot * new Vector3(leftH * Speed * Time.deltaTime,0,leftV * Speed * Time.deltaTime);
				tankMovement = tankMovement.normalized * Speed * Time.deltaTime;
				
				if (tankMovement.x != 0 || tankMovement.z != 0) {
					if (runner) {
						forward = runner.GetComponent<PlayerStats>().forward;
					
						// Crossing with forward twice projects the move onto the plane at right
						// angles to PlayerStats.forward, so movement follows that surface. Cross1
						// is then reused to hold the horizontal velocity.
						Vector3 Cross1 = Vector3.Cross(forward,new Vector3((tankMovement.x*speedModifier0), 0 , tankMovement.z*speedModifier0));
						Vector3 Cross2 = Vector3.Cross(Cross1,forward);
						Cross1 = new Vector3(runner.rigidbody.velocity.x, 0, runner.rigidbody.velocity.z);
					
						// Force is added only below terminalVel, which caps horizontal speed
						// without clamping the velocity directly.
						if (Cross1.magnitude < terminalVel) {
							runner.rigidbody.AddForce(Cross2);
						}
					}
					
				}
				
				if (rightV != 0 || rightH != 0) {
					if (runner) {
						// Turns at 100 degrees per second for each unit of input.
						tempRotX += rightH * Time.deltaTime * 100;
						
						if (invert) {
							tempRotY -= (rightV * Time.deltaTime * 100);
						} else {
							tempRotY += rightV * Time.deltaTime * 100;
						}
						
						runner.transform.rotation = Quaternion.Euler(0, tempRotX, 0);
						
						if (-tempRotY > 80) {
							tempRotY = -80;
						}
						else if (-tempRotY < -80) {
							tempRotY = 80;
						}
						
						// Pitch goes on the child anchor while yaw goes on the body, so the body
						// stays upright.
						runner.transform.FindChild("anchor").transform.localRotation = Quaternion.Euler(-tempRotY, 0, 0);
					}
				}
			}
		}
		// Cleared every frame, even while paused, so collisions never leave the player spinning.
		runner.rigidbody.angularVelocity = vectorZero;
	}
}
