/*
 * Drives the main menu and the in-game pause menu from keyboard or the first gamepad. On MainMenu,
 * Update eases this transform between a home pose and a how-to-play pose over OpenSpeed seconds.
 * It also steps a three-entry choice with wrapping and a repeat delay, and acts on confirm. The
 * choice shows because the chosen entry's skin becomes Selected, which OnGUI draws with. In other
 * levels, LateUpdate toggles pauseMenu and Time.timeScale and runs a two-entry Resume/Quit choice.
 * Start must set poses, skins and timing first.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {

    public GUISkin Start1;
    public GUISkin Start2;
    public GUISkin Quit;
    public GUISkin Selected;

    public GUISkin req;

    public Texture title;
    public Texture mirerel;

    public Texture howToKill;
    public Texture howToBuild;

    GUISkin start, start2, quit;
    public AudioClip SwitchSound;
    public AudioClip ClickSound;

    float aspect;
    float guiX, guiY, oriGui, guiStretch, currGui, defaultTime, timer, startTime;
    bool guiDir;

    int sx;
    int sy;

    float leftV, rightV, dPadV;
    bool aBtn, bBtn;

    int startSelected;
    bool howToPlay;

    public bool pauseMenu;
    public float OpenSpeed;

    Texture howTo;

    GameObject game;

    Vector3 homePos;
    Quaternion homeRot;
    Vector3 htpPos;
    Quaternion htpRot;

    // Use this for initialization
    void Start () {
        Screen.showCursor = false;
        // With -1, the first ease on MainMenu starts one second along. For example, OpenSpeed 2 at
        // Time.time 0 gives a = 0.5.
        startTime = -1;

        game = GameObject.Find("Game");

        start = Start1;
        start2 = Start2;
        quit = Quit;

        defaultTime = 0.09f;

        guiStretch = 0.2f;
        oriGui = 1;
        currGui = oriGui;

        howToPlay = false;

        sx = Screen.width;
        sy = Screen.height;

        guiX = sx * (300.0f / 1440.0f);
        guiY = sy * (160.0f / 1440.0f);

        startSelected = 1;
        howTo = howToKill;
        pauseMenu = false;

        // Fixed world poses the menu object travels between.
        homePos = new Vector3(-28.26171f, 0.5681095f, 44.79667f);
        homeRot = new Quaternion();
        htpRot = new Quaternion();

        homeRot = Quaternion.Euler(new Vector3(8.24081f, 106.8178f, 0));
        htpPos = new Vector3(-37.77737f, 13.26801f, 41.98257f);
        htpRot = Quaternion.Euler(new Vector3(76.93124f, -90, 0));
    }

    void OnGUI()
    {
        // Unity's Vector3 == allows a tiny tolerance. Lerp clamps a at 1, so the title and buttons
        // show only once the ease home has ended.
        if (!howToPlay && Application.loadedLevelName == "MainMenu" && transform.position == homePos)
        {
            GUI.DrawTexture(new Rect(sx * (576.0f / 1440.0f), sy * (64.0f / 1080.0f), sx * (576.0f / 1440.0f), sy * (182.0f / 1080.0f)), title);

            Color temp = GUI.color;
            // The watermark is drawn at alpha 0.075, then the old colour is put back so the
            // buttons are not faded.
            GUI.color = new Color(1, 1, 1, 0.075f);
            GUI.DrawTexture(new Rect(sx * (96.0f / 1440.0f), sy * (800.0f / 900.0f), sx * (192.0f / 1440.0f), sy * (64.0f / 1080.0f)), mirerel);
            GUI.color = temp;

            GUI.skin = start;
            // Positions scale from a 1440-wide reference. At 1920x1080, this button's left edge is
            // at x 960 and its top at y 396.
            if (GUI.Button(new Rect(sx * (720.0f / 1440.0f), sy * (330.0f / 900.0f), sx * (300.0f / 1440.0f), sy * (160.0f / 1440.0f)), "Start"))
            {
                
            }

            GUI.skin = start2;
            if (GUI.Button(new Rect(sx * (645.0f / 1440.0f), sy * (480.0f / 900.0f), sx * (450.0f / 1440.0f), sy * (160.0f / 1440.0f)), "How To Play"))
            {
                
            }

            GUI.skin = quit;
            if (GUI.Button(new Rect(sx * (720.0f / 1440.0f), sy * (630.0f / 900.0f), sx * (300.0f / 1440.0f), sy * (160.0f / 1440.0f)), "Quit"))
            {
                
            }

            GUI.skin = req;
            if (GUI.Button(new Rect(sx * (696.0f / 1440.0f), sy * (980.0f / 1080.0f), sx * (1050.0f / 1440.0f), sy * (64.0f / 1080.0f)), "Gamepad Recommended"))
            {
            }
        }
        else if (!howToPlay && pauseMenu)
        {
            GUI.skin = start;
            if (GUI.Button(new Rect(sx * (570.0f / 1440.0f), sy * (330.0f / 900.0f), sx * (300.0f / 1440.0f), sy * (160.0f / 1440.0f)), "Resume"))
            {
                
            }
            GUI.skin = quit;
            if (GUI.Button(new Rect(sx * (570.0f / 1440.0f), sy * (630.0f / 900.0f), sx * (300.0f / 1440.0f), sy * (160.0f / 1440.0f)), "Quit"))
            {
                
            }
        }
    }

    void Update()
    {
        if (Input.GetJoystickNames().Length == 0)
        {
            // Keyboard mode skips the repeat delay, and since leftV comes from key-down, each
            // press moves the choice one step.
            timer = -1;
            leftV = 0;
            if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
            {
                leftV = 1;
            }
            if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
            {
                leftV = -1;
            }
            // Return is read as a press, like the gamepad, so holding it takes the choice once.
            aBtn = Input.GetKeyDown(KeyCode.Return);
            bBtn = Input.GetKeyDown(KeyCode.Escape);
        }
        else
        {
            leftV = Input.GetAxis("LeftStickVertical1");
            rightV = Input.GetAxis("RightStickVertical1");
            dPadV = Input.GetAxis("DPadVertical1");
            aBtn = Input.GetButtonDown("A1");
            bBtn = Input.GetButtonDown("B1");
        }

        if (!howToPlay && Application.loadedLevelName == "MainMenu")
        {
            // Lerp and Slerp clamp a, so the pose rests at home after OpenSpeed seconds.
            float a = (Time.time - startTime) / OpenSpeed;
            transform.position = Vector3.Lerp(htpPos, homePos, a);
            transform.rotation = Quaternion.Slerp(htpRot, homeRot, a);

            // With a gamepad, input is read once, then ignored until 0.09 s of scaled time has
            // passed, so a held stick repeats.
            if (timer < 0)
            {
                timer = defaultTime;

                // Up is positive, so it moves toward entry 1. Readings within 0.3 of zero count as
                // no move.
                if (leftV > 0.3f || dPadV > 0.3f || rightV > 0.3f)
                {
                    startSelected--;
                    GetComponent<AudioSource>().PlayOneShot(SwitchSound);
                }
                else if (leftV < -0.3f || dPadV < -0.3f || rightV < -0.3f)
                {
                    startSelected++;
                    GetComponent<AudioSource>().PlayOneShot(SwitchSound);
                }

                // Wraps the choice: stepping up from 1 gives 3, and stepping down from 3 gives 1.
                if (startSelected < 1)
                {
                    startSelected = 3;
                }
                else if(startSelected > 3)
                {
                    startSelected = 1;
                }

                switch (startSelected)
                {
                    case 1:
                        start = Selected;
                        start2 = Start2;
                        quit = Quit;
                        break;
                    case 2:
                        start = Start1;
                        start2 = Selected;
                        quit = Quit;
                        break;
                    case 3:
                        start = Start1;
                        start2 = Start2;
                        quit = Selected;
                        break;
                }
            }
            else
            {
                timer -= Time.deltaTime;
            }
            if (aBtn)
            {
                // 1 loads Tutorial, 2 starts the ease to the how-to-play pose, and 3 quits.
                switch(startSelected)
                {
                    case 1:
                        GetComponent<AudioSource>().PlayOneShot(ClickSound);
                        Application.LoadLevel("Tutorial");
                        break;
                    case 2:
                        GetComponent<AudioSource>().PlayOneShot(ClickSound);
                        startTime = Time.time;
                        howToPlay = true;
                        break;
                    case 3:
                        Application.Quit();
                        break;
                }
            }
        }
        else if (howToPlay && Application.loadedLevelName == "MainMenu")
        {
            // Both passes use startTime, so the return pass always starts from htpPos at a = 0.
            float a = (Time.time - startTime) / OpenSpeed;
            transform.position = Vector3.Lerp(homePos, htpPos, a);
            transform.rotation = Quaternion.Slerp(homeRot, htpRot, a);

            if (Input.anyKeyDown)
            {
                GetComponent<AudioSource>().PlayOneShot(ClickSound);
                // howTo is set to howToKill in Start, so any key press here starts the way back.
                if (howTo == howToKill)
                {
                    howToPlay = false;
                    startTime = Time.time;
                }
                else if (howTo == howToBuild)
                {
                    howTo = howToKill;
                }
            }
        }
    }
    void LateUpdate()
    {
        // Runs after Update each frame. In keyboard mode, Update has already zeroed leftV, so a
        // step comes only from a fresh key-down.
        if (Application.loadedLevelName != "MainMenu")
        {
            if (Input.GetJoystickNames().Length == 0)
            {
                timer = -1;
                if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
                {
                    leftV = 1;
                }
                if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
                {
                    leftV = -1;
                }
                // Here Return is read while held, not only on the press.
                aBtn = Input.GetKey(KeyCode.Return);
                bBtn = Input.GetKeyDown(KeyCode.Escape);
            }
            else
            {
                leftV = Input.GetAxis("LeftStickVertical1");
                aBtn = Input.GetButtonDown("A1");
                bBtn = Input.GetButtonDown("B1");
            }

            // Escape both toggles the pause and sets bBtn. The else below keeps the toggling frame
            // from also moving the choice.
            if (Input.GetButtonDown("Start1") || Input.GetKeyDown(KeyCode.Escape))
            {
                pauseMenu = !pauseMenu;
                // Time stops completely while paused; the menu timer uses Time.unscaledDeltaTime,
                // which still runs.
                Time.timeScale = Time.timeScale == 0 ? 1 : 0;
            }
            else if (!howToPlay &&  pauseMenu)
            {
                // With a gamepad the choice moves at most once per 0.09 s of real time; keyboard
                // sets timer to -1, so every frame is read.
                if (timer < 0)
                {
                    timer = defaultTime;

                    if (leftV > 0.3f)
                    {
                        startSelected--;
                        GetComponent<AudioSource>().PlayOneShot(SwitchSound);
                    }
                    else if (leftV < -0.3f)
                    {
                        startSelected++;
                        GetComponent<AudioSource>().PlayOneShot(SwitchSound);
                    }

                    // Two entries: stepping up from 1 gives 2, and stepping down from 2 gives 1.
                    if (startSelected < 1)
                    {
                        startSelected = 2;
                    }
                    else if (startSelected > 2)
                    {
                        startSelected = 1;
                    }

                    switch (startSelected)
                    {
                        case 1:
                            // Only start and quit are swapped, because the pause menu draws no How
                            // To Play button.
                            start = Selected;
                            quit = Quit;
                            break;
                        case 2:
                            start = Start1;
                            quit = Selected;
                            break;
                    }
                }
                else
                {
                    timer -= Time.unscaledDeltaTime;
                }
                if (aBtn)
                {
                    switch (startSelected)
                    {
                        case 1:
                            // Flips timeScale back to 1 and closes the menu.
                            Time.timeScale = Time.timeScale == 0 ? 1 : 0;
                            pauseMenu = false;
                            break;
                        case 2:
                            // timeScale is global and stays set across level loads, so it is
                            // restored before MainMenu loads.
                            Time.timeScale = Time.timeScale == 0 ? 1 : 0;
                            Application.LoadLevel("MainMenu");
                            break;
                    }
                }
            }
        }
    }
}
