/*
 * Runs a timed kidnap sequence on the player. OnTriggerEnter sets grabbed when the Player enters
 * and, except for an object named End, passes a sight check. After that, Update moves through
 * stages keyed to timer as it counts down from kidnapTime. The stages switch off TankController,
 * tilt the camera, play sounds, bag the view and then black it out while muting audio. The last
 * stage adds to MissingPersons.MissingChildren on the Narrator and loads another level. OnGUI only
 * draws from the bagged and bonked flags that Update sets. Start resolves Player's child objects
 * by name, so it must run before any trigger.
 */
using UnityEngine;

public class KidnapEvent : MonoBehaviour
{
    public Texture2D Bag;
    public Texture2D Black;
    public GameObject Player;
    public GameObject SpawnZone;
    public AudioClip BaggedSound;
    public AudioClip TaggedSound;
    public AudioClip Threat1;
    public AudioClip Threat2;
    public AudioClip Threat3;
    public AudioClip Threat4;
    public AudioClip BadFoot;

    public bool Checkpoint;

    GameObject gameLogic;
    GameObject cam;
    GameObject colliderObject;
    GameObject narrator;

    bool grabbed = false;
    bool bagged, tagged, bonked;
    int threatCount;
    float kidnapTime = 3.5f, timer = 0;
    float baggedAmount;
    float fieldOfViewRange = 270;
    float tempRotY, tempRotX;

    Quaternion randomQuat;

    AudioSource kidnapNoise;
    AudioSource threatNoise;

    // Use this for initialization
    void Start()
    {
        narrator = GameObject.Find("Narrator");

        // Gives 1 when MissingChildren is even and 2 when odd, so the first threat is Threat3 or
        // Threat2. C# keeps the sign in %, so an odd negative count such as -1 gives 0, which
        // picks Threat4.
        threatCount = (narrator.GetComponent<MissingPersons>().MissingChildren % 2) + 1;

        // AudioListener.volume is global and the clunk stage sets it to 0, so full volume is
        // restored when this scene starts.
        AudioListener.volume = 1;
        cam = Player.transform.FindChild("anchor").gameObject;
        kidnapNoise = Player.transform.FindChild("KidnapNoise").GetComponent<AudioSource>();
        threatNoise = cam.transform.FindChild("Camera").FindChild("ThreatNoise").GetComponent<AudioSource>();
        baggedAmount = 0;
        timer = kidnapTime;

        if(gameObject.name == "Arms")
        {
            // 3.0 is already below the start-stage limit of 3.0625, so an object named Arms goes
            // straight into the spin stage.
            timer = 3.0f;
        }

        randomQuat = Quaternion.Euler(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));

        Reset();
    }

    void OnGUI()
    {
        if (bagged)
        {
            if (baggedAmount < Screen.height + 1024)
            {
                // The rect begins 512 pixels above the screen, so the bag covers the whole view
                // once baggedAmount reaches Screen.height + 512. Growth stops after Screen.height
                // + 1024.
                baggedAmount += 7500 * Time.deltaTime;
            }
            GUI.DrawTexture(new Rect(-256, -512, Screen.width + 512, (int)baggedAmount), Bag);
        }
        if (bonked)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Black);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (grabbed)
        {
            tempRotY = cam.transform.rotation.eulerAngles.y;
            tempRotX = cam.transform.rotation.eulerAngles.x;
            // timer falls by a tenth of deltaTime, so each unit lasts ten real seconds. With
            // kidnapTime 3.5 the limits are 3.0625, 2.38, 2.275 and 1.8375. That gives about 4.4 s
            // of start, 6.8 s of spin, 1.05 s of tagging and 4.4 s of black before losing.
            if(timer > kidnapTime * 0.875f)
            {
                //start stage
            }
            else if (timer < kidnapTime * 0.875f && timer > kidnapTime * 0.68f)
            {
                gameLogic.GetComponent<TankController>().enabled = false;
                tempRotX -= Time.deltaTime * 10;
                cam.transform.rotation = Quaternion.Euler(tempRotX, tempRotY, 0.0f);
                //spin stage
                if (!bagged)
                {
                    kidnapNoise.PlayOneShot(BaggedSound);
                    PlayNextThreat();
                    bagged = true;
                }
            }
            else if (timer > kidnapTime * 0.65f && timer < kidnapTime * 0.68f)
            {
                tempRotX += Time.deltaTime * 200;
                // Euler x lies in [0,360). Values from 80 to 200 mean pitched down past 80 and are
                // held at 80. A value near 360 (looking up) keeps rising and wraps through 0.
                if (tempRotX > 80 && tempRotX < 200)
                {
                    tempRotX = 80;
                }
                cam.transform.rotation = Quaternion.Euler(tempRotX, tempRotY, 0.0f);
                if (!tagged)
                {
                    kidnapNoise.PlayOneShot(TaggedSound);
                    tagged = true;
                }
            }
            else if (timer < kidnapTime * 0.65f && timer > kidnapTime * 0.525f)
            {
                //clunk stage
                bonked = true;
                AudioListener.volume = 0;
            }
            else if (timer <= kidnapTime * 0.525f)
            {
                //lose stage
                narrator.GetComponent<MissingPersons>().MissingChildren += 1;

                // In the tutorial, the count just added is taken back off. Levels not listed here
                // only add to the count and load nothing.
                if(Application.loadedLevelName == "Tutorial")
                {
                    narrator.GetComponent<MissingPersons>().MissingChildren--;
                    Application.LoadLevel("TheHouse");
                }
                else if (Application.loadedLevelName == "TheHouse")
                {
                    if(Checkpoint)
                    {
                        Application.LoadLevel("MainMenu");
                        Player.transform.position = SpawnZone.transform.position;
                    }
                    else
                    {
                        Application.LoadLevel("MainMenu");
                        Player.transform.position = SpawnZone.transform.position;
                    }
                }
                else if (Application.loadedLevelName == "TheHouseFailed")
                {
                    Application.LoadLevel("MainMenu");
                    Player.transform.position = SpawnZone.transform.position;
                }
                else if (Application.loadedLevelName == "Forest")
                {
                    Application.LoadLevel("MainMenu");
                    Player.transform.position = SpawnZone.transform.position;
                }
                
                // Zero is still under the lose limit, so while grabbed this branch runs again on
                // each later frame.
                timer = 0;
            }
            timer -= Time.deltaTime / 10;
        }
    }

    void OnTriggerEnter(Collider collision)
    {
        // Once grabbed, further contacts are ignored, so the sequence cannot restart midway.
        if (!grabbed)
        {
            colliderObject = collision.gameObject;
            if (colliderObject == Player)
            {
                Vector3 toPlayer = Player.transform.position - transform.position;
                // End grabs with no sight check, and TankController stays on until the spin stage
                // turns it off.
                if (name == "End")
                {
                    kidnapNoise.PlayOneShot(BadFoot);
                    grabbed = true;
                    gameLogic = GameObject.Find("Game");
                }
                else if (Vector3.Angle(toPlayer, transform.forward) < fieldOfViewRange)
                {
                    RaycastHit hit;
                    bool ray;
                    // Casts at most 10 units toward the player. The grab happens only if the first
                    // collider hit is tagged Player or MainCamera.
                    ray = Physics.Raycast(transform.position, toPlayer, out hit, 10);
                    if (ray)
                    {
                        if (hit.transform.tag == "Player" || hit.transform.tag == "MainCamera")
                        {
                            if (hit.transform.tag != "Wall")
                            {
                                grabbed = true;
                                gameLogic = GameObject.Find("Game");
                                gameLogic.GetComponent<TankController>().enabled = false;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called from Start, where gameLogic is still null, so TankController is left as it is. It is
    /// re-enabled only once a Game object has been found.
    /// </summary>
    void Reset()
    {
        grabbed = false;
        bonked = false;
        kidnapTime = 3.5f;
        cam = Player.transform.FindChild("anchor").gameObject;
        baggedAmount = 0;
        timer = kidnapTime;

        if (gameObject.name == "Arms")
        {
            timer = 3.0f;
        }

        randomQuat = Quaternion.Euler(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));

        if (gameLogic)
        {
            gameLogic.GetComponent<TankController>().enabled = true;
        }
    }

    /// <summary>
    /// Runs once per kidnap because bagged guards the call. Outside the tutorial, threatCount 0 to
    /// 3 maps to Threat4 down to Threat1, and Threat1 also sets MissingChildren to -1. Higher
    /// counts play nothing.
    /// </summary>
    void PlayNextThreat()
    {
        if (Application.loadedLevelName == "Tutorial")
        {
            threatNoise.PlayOneShot(Threat4);
        }
        else
        {
            switch (threatCount)
            {
                case 0:
                    threatNoise.PlayOneShot(Threat4);
                    break;
                case 1:
                    threatNoise.PlayOneShot(Threat3);
                    break;
                case 2:
                    threatNoise.PlayOneShot(Threat2);
                    break;
                case 3:
                    threatNoise.PlayOneShot(Threat1);
                    narrator.GetComponent<MissingPersons>().MissingChildren = -1;
                    break;
            }
        }
        threatCount++;
    }
}
