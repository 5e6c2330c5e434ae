using UnityEngine;

public class EndGame : MonoBehaviour {

	public AudioClip victory1;
	public AudioClip victory2;
	private float guiAlpha;
	public bool runnerWin = false;

	public GameObject Door;
	private bool didStart = false;
	public Texture2D fadeOutTexture;

	private AudioSource victoryDancer;
	private Rect tempRect;

	private GameObject game;
	private GameObject copCar;
	private GameObject runner;
	private GameObject gunCam;
	bool help;

	private float timer = 10f;

	void Start()
	{
		help = false;
		game = GameObject.Find("Game");
		copCar = GameObject.Find ("CopCar");
		runner = GameObject.Find ("Player");
	}

	void OnGUI () {

	// Alpha starts at zero, so the black overlay stays invisible until the fade starts.
	GUI.color = new Color(0,0,0,guiAlpha);
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),fadeOutTexture);

		if(!didStart)
		{
			// Fetched in the first GUI pass rather than in Start.
			victoryDancer = copCar.GetComponent<AudioSource>();
			didStart = true;
		}

		if(runnerWin && Event.current.type == EventType.Repaint)
		{
			// Stepped on the repaint alone, as OnGUI runs for each GUI event. At 0.2 per second
			// the fade starts after 25 seconds and the menu loads after 50. The alpha reaches 1
			// about 4 seconds after the fade starts.
			timer-= 0.2f * Time.deltaTime;
			if(timer <= 5f)
			{
				guiAlpha += 0.25f * Time.deltaTime;
			}
			
			if(timer <= 0f)
			{
				Application.LoadLevel("MainMenu");
			}
		}
	}

	void OnTriggerEnter(Collider collider)
	{
		GameObject other = collider.gameObject;
		// The timer is still 10 only before a win, so the win starts once.
		if((other == runner)&&(timer == 10))
		{
			runnerWin = true;
			// Starts after a delay of 7500 samples.
			victoryDancer.Play(7500UL);

		}
	}

	void Update()
	{
		// F1 reloads the current level.
		if(Input.GetKeyDown("f1"))
		{
			Application.LoadLevel(Application.loadedLevelName);
		}
	}

}
