/*
 * Lets the player pick up, hold, throw, drop, pull or summon the ball and other physics objects
 * from this camera object. Update keeps correctedTarget aimed at a point just above the screen
 * centre, and Throw pushes along it scaled by Force. UseBall picks PickUp, Throw or Pull from
 * hasBall and CameraScript.colliding, and CallBall does the same without throwing. PickUp, Throw
 * and DropBall switch the same colliders between trigger and solid, so the three must stay
 * matched. Start must find the scene objects Ball and BallGuide before any call.
 */
using UnityEngine;

public class Launch : MonoBehaviour
{
    GameObject ball;
    GameObject ballGuide;

    GameObject phyObj;
    Transform child;

    Vector3 target;
    Vector3 correctedTarget;
    public GameObject ammo;
    public float speed;

    Vector3 cameraPos;

    public AudioClip clip1;

    public GUISkin start2;

    float rando;

    float catchTimer;

    public Texture howToRun;
    public Texture howToKill;
    public Texture black;

    bool help = false;
    bool hasBall;

    float guiX, guiY, oriGui, guiStretch, currGui;
    bool guiDir;

    int sx;
    int sy;

    float holdDistance;

    // Use this for initialization
    void Start()
    {
        SummonDisabled = false;

        catchTimer = 0;
        ball = GameObject.Find("Ball");
        ballGuide = GameObject.Find("BallGuide");
        guiStretch = 0.2f;
        oriGui = 1;
        currGui = oriGui;

        help = false;

        sx = Screen.width;
        sy = Screen.height;

        // At 1920x1080 this gives guiX 400 and guiY 120, since both are scaled by 1440.
        guiX = sx * (300.0f / 1440.0f);
        guiY = sy * (160.0f / 1440.0f);

        
        target = new Vector3(0, 0, 0);
        correctedTarget = new Vector3(0, 0, 0);

        holdDistance = 5.0f;
    }
    public float Force;

    void OnGUI()
    {
        if (help)
        {
            // Swings currGui between 0.8 and 1.2, turning at each bound. At a third of a unit per
            // real second, one swing takes 1.2 s.
            if (currGui > oriGui + guiStretch)
            {
                guiDir = false;
            }
            else if (currGui < oriGui - guiStretch)
            {
                guiDir = true;
            }
            if (guiDir)
            {
                // Dividing by timeScale undoes any slowdown, so the pulse runs at real-time speed.
                currGui += Time.deltaTime / Time.timeScale / 3;
            }
            else
            {
                currGui -= Time.deltaTime / Time.timeScale / 3;
            }
        }
    }


    // Update is called once per frame
    void Update()
    {
        // Screen y grows upward, so this point is 72 pixels above the centre. The z of speed is
        // the distance in front of the main camera that ScreenToWorldPoint uses.
        target = new Vector3(Screen.width / 2, (Screen.height / 2) + 72, 0.0f);
        target.z = speed;
        target = Camera.main.ScreenToWorldPoint(target);

        // The launch origin, 1 unit below this object and 1 unit along its forward.
        cameraPos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 1, gameObject.transform.position.z) + gameObject.transform.forward;

        // Half the offset from origin to aim point. For example, an aim point 8 units ahead gives
        // length 4, and Force 100 then pushes with 400.
        correctedTarget = new Vector3(target.x - cameraPos.x, target.y - cameraPos.y, target.z - cameraPos.z) * 0.5f;

        if (catchTimer > 0)
        {
            // A throw sets this to 0.25, so CallBall cannot catch the ball straight back for a
            // quarter second.
            catchTimer -= Time.deltaTime;
        }
    }

    public bool UseBall()
    {
        // Returns the new hasBall: it picks up when empty-handed and touching something, throws
        // when holding, and otherwise pulls the ball.
        if (!hasBall && gameObject.GetComponent<CameraScript>().colliding)
        {
            PickUp();
            hasBall = true;
        }
        else if (hasBall)
        {
            catchTimer = 0.25f;
            Throw();
            hasBall = false;
        }
        else
        {
            Pull();
        }

        return hasBall;
    }
    public void CallBall()
    {
        // While catchTimer runs, a held call falls through to Pull.
        if (!hasBall && gameObject.GetComponent<CameraScript>().colliding && catchTimer <= 0)
        {
            PickUp();
            hasBall = true;
        }
        else
        {
            Pull();
        }
    }
    
    public void SummonBall()
    {
        if (!hasBall && !SummonDisabled)
        {
            NavMeshAgent ballAgent = ballGuide.GetComponent<NavMeshAgent>();
            // The agent is off while the guide is moved, so the move is not undone by navigation.
            ballAgent.enabled = false;

            ballGuide.transform.parent = gameObject.transform;
            // Reparents the guide to this object's grandparent, which must exist. The guide is
            // then set 1 unit right and 1 back in that frame.
            ballGuide.transform.parent = ballGuide.transform.parent.transform.parent.transform.parent;

            ballGuide.transform.localPosition = new Vector3(1.0f, 0.0f, -1.0f);
            // Unparenting keeps the world position just set.
            ballGuide.transform.parent = null;

            ballGuide.transform.LookAt(gameObject.transform);

            ball.GetComponent<SphereCollider>().enabled = true;
            ballAgent.enabled = true;

            GameObject.Find("BallGuide").GetComponent<EnemyNav>().Target = gameObject.transform.FindChild("pivot").gameObject;
            // The guide now heads for this object's pivot child, and the old path is dropped.
            ballAgent.ResetPath();

            ball.GetComponent<AudioSource>().PlayOneShot(FollowMe);
        }
    }

    public void DropBall()
    {
        if (hasBall)
        {
            if(phyObj == ball)
            {
                // phyObj's parent is this object since PickUp, so this places the ball
                // holdDistance ahead in the grandparent's frame.
                phyObj.transform.parent = phyObj.transform.parent.transform.parent.transform.parent;
                phyObj.transform.localPosition = new Vector3(0.0f, 0.0f, holdDistance);
            }

            phyObj.transform.parent = null;

            // Physics resumes, and each collider made a trigger in PickUp is made solid again.
            phyObj.rigidbody.isKinematic = false;
            if (phyObj == ball)
            {
                ball.GetComponent<SphereCollider>().isTrigger = false;
                GameObject.Find("BallSquare").GetComponent<BoxCollider>().enabled = true;
            }
            else if (phyObj.GetComponent<BoxCollider>())
            {
                phyObj.GetComponent<BoxCollider>().isTrigger = false;
            }
            else if (phyObj.GetComponent<CapsuleCollider>())
            {
                phyObj.GetComponent<CapsuleCollider>().isTrigger = false;
            }
            else if (phyObj.GetComponent<SphereCollider>())
            {
                phyObj.GetComponent<SphereCollider>().isTrigger = false;
            }
            // Runs only when hasBall is true, so this always clears it.
            hasBall = !hasBall;
        }
    }

    public bool Colliding;

    public void PickUp()
    {
        //find nearest item to center of screen within set range
        phyObj = gameObject.GetComponent<CameraScript>().FindClosestToCenter();
        // Taller objects are held farther out: a y scale of 2 holds the object 2 units ahead and
        // 0.5 below.
        holdDistance = phyObj.transform.localScale.y;

        //hold it
        phyObj.transform.parent = gameObject.transform;
        phyObj.transform.localPosition = new Vector3(0, -0.5f, holdDistance);

        // Kinematic keeps physics from moving the object while it rides on this transform.
        phyObj.rigidbody.isKinematic = true;

        phyObj.layer = LayerMask.NameToLayer("NonPlayer");
        GameObject.Find("BallSquare").layer = LayerMask.NameToLayer("NonPlayer");

        // The ball is tested first because it also has a SphereCollider, and it needs BallSquare's
        // box switched as well.
        if (phyObj == ball)
        {
            ball.GetComponent<SphereCollider>().isTrigger = true;
            GameObject.Find("BallSquare").GetComponent<BoxCollider>().enabled = false;
        }
        else if (phyObj.GetComponent<BoxCollider>())
        {
            phyObj.GetComponent<BoxCollider>().isTrigger = true;
        }
        else if(phyObj.GetComponent<CapsuleCollider>())
        {
            phyObj.GetComponent<CapsuleCollider>().isTrigger = true;
        }
        else if (phyObj.GetComponent<SphereCollider>())
        {
            phyObj.GetComponent<SphereCollider>().isTrigger = true;
        }
    }

    public bool SummonDisabled;

    public AudioClip FollowMe;

    public void Throw()
    {
        phyObj.transform.parent = null;
        phyObj.rigidbody.isKinematic = false;
        // Uses the correctedTarget from the last Update.
        phyObj.rigidbody.AddForce(correctedTarget * Force);

        if (phyObj == ball)
        {
            ball.GetComponent<SphereCollider>().isTrigger = false;
            GameObject.Find("BallSquare").GetComponent<BoxCollider>().enabled = true;
        }
        else if (phyObj.GetComponent<BoxCollider>())
        {
            phyObj.GetComponent<BoxCollider>().isTrigger = false;
        }
        else if (phyObj.GetComponent<CapsuleCollider>())
        {
            phyObj.GetComponent<CapsuleCollider>().isTrigger = false;
        }
        else if (phyObj.GetComponent<SphereCollider>())
        {
            phyObj.GetComponent<SphereCollider>().isTrigger = false;
        }
    }
    public void Pull()
    {
        if (!hasBall)
        {
            cameraPos = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 1, gameObject.transform.position.z) + gameObject.transform.forward;
            target = ball.transform.position;
            // The vector points from origin to ball, so the force times -1 draws the ball back. A
            // ball 10 units away is pulled with 5, and Force is not applied.
            correctedTarget = new Vector3(target.x - cameraPos.x, target.y - cameraPos.y, target.z - cameraPos.z) * 0.5f;

            ball.transform.parent = null;
            ball.rigidbody.isKinematic = false;
            ball.rigidbody.AddForce(correctedTarget * -1);

            ball.GetComponent<SphereCollider>().enabled = true;
            GameObject.Find("BallSquare").GetComponent<BoxCollider>().enabled = true;
        }
    }
}
