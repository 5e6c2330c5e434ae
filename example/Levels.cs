// The example host's level builder, standing in for the scenes: MainMenu holds the menu camera; every
// other level is a play level. Missing art and sound are blank placeholders named after their field.
// The player starts at the origin facing +z; each way holds a run of the jobs:
//   forward (W):       two messages, the ghost, then the level-ender door
//   right (turn, W):   no-ball zone, no-fear zone, the kidnapper Arms (not in World)
//   left (turn, W):    the unlocker (its Gate beside), the monster's trigger, the chase's end, and in
//                      World the end with the cop car
//   back (S):          the wind, the car's trigger, the kidnapper End (not in World)
// The Ball lies within reach, front right; the Vent stands further off at 45 degrees to the right.
using System;
using UnityEngine;

public static class Levels {

	static readonly string[] order = { "Tutorial", "TheHouse", "TheHouseFailed", "Forest", "World", "MainMenu" };

	public static void Build(string level)
	{
		if (level == "MainMenu")
		{
			GameObject menu = Make("Main Camera", 0, 0, 0, null);
			menu.tag = "MainCamera";
			menu.AddComponent<Camera>();
			Menu(menu);
			return;
		}

		GameObject floor = Make("Floor", 0, -0.5f, 0, null);
		floor.transform.localScale = new Vector3(300, 1, 300);
		floor.AddComponent<BoxCollider>();
		floor.AddComponent<Gravity>().NewGravity = new Vector3(0, -15, 0);

		GameObject player = Make("Player", 0, 1, 0, null);
		player.tag = "Player";
		player.AddComponent<Rigidbody>().drag = 2;
		player.AddComponent<CapsuleCollider>();
		player.AddComponent<PlayerStats>().Speed = 50;
		Sound(player, "FearSound");
		WalkScript walk = player.AddComponent<WalkScript>();
		walk.RightFootStep = Clip("RightFootStep");
		walk.LeftFootStep = Clip("LeftFootStep");
		walk.StrideRight = 1.5f;
		walk.StrideLeft = 1.5f;
		walk.Pitch = 1;
		walk.PitchRandomness = 0.1f;
		walk.HeadBobMax = 0.7f;
		walk.HeadBobMin = 0.6f;
		walk.HeadSway = 0.05f;
		GameObject anchor = Make("anchor", 0, 0, 0, player);
		GameObject cam = Make("Camera", 0, 0.65f, 0, anchor);
		cam.tag = "MainCamera";
		Camera camera = cam.AddComponent<Camera>();
		Launch launch = cam.AddComponent<Launch>();
		launch.speed = 20;
		launch.Force = 100;
		launch.FollowMe = Clip("FollowMe");
		cam.AddComponent<CameraScript>();
		Box(cam, 3, 3, 3, true);
		cam.AddComponent<Vignetting>().enabled = false;
		cam.AddComponent<Bloom>().enabled = false;
		cam.AddComponent<DepthOfFieldScatter>().enabled = false;
		cam.AddComponent<Fisheye>().enabled = false;
		Make("pivot", 0, 0, 2, cam);
		Sound(Make("ThreatNoise", 0, 0, 0, cam), null);
		Sound(Make("KidnapNoise", 0, 0, 0, player), null);

		GameObject game = Make("Game", 0, 0, 0, null);
		TankController tank = game.AddComponent<TankController>();
		tank.Speed = 50;
		tank.FallSpeed = 0.1f;
		tank.TerminalVel = 5;
		Menu(game);
		GameObject bullet = Make("Bullet", 0, -50, 0, null);
		bullet.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		bullet.AddComponent<Rigidbody>().useGravity = false;
		bullet.AddComponent<SphereCollider>();
		Fire fire = game.AddComponent<Fire>();
		fire.ammo = bullet;
		fire.speed = 1;
		fire.FiringSound = Clip("FiringSound");

		GameObject ball = Make("Ball", 1.2f, 0.25f, 1.2f, null);
		ball.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		ball.AddComponent<Rigidbody>().drag = 1;
		ball.AddComponent<SphereCollider>();
		Sound(ball, null);
		ConstantForce wind = ball.AddComponent<ConstantForce>();
		wind.force = new Vector3(0, 0, 20);
		wind.enabled = false;
		GameObject square = Make("BallSquare", 0, 0, 0, ball);
		square.transform.localScale = new Vector3(0.4f, 0.05f, 0.4f);
		square.AddComponent<BoxCollider>();
		square.AddComponent<FixedRotation>();
		GameObject waker = Make("Waker", 0, 0, 0, ball);
		waker.AddComponent<SphereCollider>().isTrigger = true;
		waker.AddComponent<WakeUp>().interactiveSpeed = 5;
		GameObject guide = Make("BallGuide", -3, 0.5f, -3, null);
		guide.AddComponent<NavMeshAgent>().speed = 6;
		EnemyNav guideNav = guide.AddComponent<EnemyNav>();
		guideNav.Target = Make("BallHome", -3, 0.5f, -3, null);
		guideNav.following = true;
		// MissingPersons keeps the Narrator across loads, so only the first play level builds it.
		if (!GameObject.Find("Narrator"))
		{
			Make("Narrator", 0, 0, 0, null).AddComponent<MissingPersons>();
		}

		// Forward
		Message("Message1", 6, player);
		Message("Message2", 10, player);
		GameObject ghost = Make("Ghost", 0, 1, 15, null);
		Box(ghost, 6, 2, 2, true);
		Sound(ghost, null);
		ghost.AddComponent<ParticleSystem>();
		GhostScript ghostScript = ghost.AddComponent<GhostScript>();
		ghostScript.triggerer = player;
		ghostScript.TrippingNoise = Clip("TrippingNoise");
		Make("Silhouette", 0, 0, 0, ghost).transform.localScale = new Vector3(1, 2, 1);
		DoorScript door = Door("FrontDoor", 0, 22, "Closed");
		door.IsLevelEnder = true;
		door.NextLevel = order[Array.IndexOf(order, level) + 1];

		// Right. KidnapEvent has no way on from World, so the kidnappers (End on the back way) and the
		// no-fear zone, which looks Arms up, stand in the other levels only.
		Box(Make("NoBall", 6, 1, 0, null), 3, 3, 4, true).gameObject.AddComponent<DisableBall>();
		if (level != "World")
		{
			Box(Make("Safe", 12, 1, 0, null), 3, 3, 4, true).gameObject.AddComponent<DisableFear>();
			Kidnapper("Arms", 26, 0, 16, player);
			Kidnapper("End", 0, -30, 2, player);
		}

		// Left
		GameObject unlocker = Make("Unlocker", -6, 1, 0, null);
		Box(unlocker, 2, 3, 4, true);
		UnlockDoorScript unlock = unlocker.AddComponent<UnlockDoorScript>();
		unlock.TargetDoor = Door("Gate", -8, 6, "Locked").gameObject;
		unlock.Timer = 1;
		GameObject badGuy = Chaser("BadGuy", -24, -16, 4, player, player, -18, 0);
		ChaseDirector director = Make("Director", 0, 0, 0, null).AddComponent<ChaseDirector>();
		director.Predator = badGuy;
		director.Prey = player;
		director.EmpathyRange = 20;
		director.predatorDefaultSpeed = 4;
		Sound(Make("Body", -24, 1, -16, null), "Breathing");
		GameObject chaseEnd = Make("ChaseEnd", -34, 1, 0, null);
		Box(chaseEnd, 2, 4, 6, true);
		chaseEnd.AddComponent<ChaseEnder>().triggerer = player;
		if (level == "World")
		{
			GameObject finish = Make("Finish", -42, 1, 0, null);
			Box(finish, 2, 4, 6, true);
			EndGame end = finish.AddComponent<EndGame>();
			end.victory1 = Clip("victory1");
			end.victory2 = Clip("victory2");
			end.fadeOutTexture = Picture("fadeOutTexture");
			Sound(Make("CopCar", -46, 1, 4, null), "Victory");
		}

		// Back
		GameObject windZone = Make("WindZone", 0, 0, 0, null);
		Sound(windZone, "Wind");
		Wind(Make("WindStart", 0, 1, -4, windZone), 2, 2, 2, player, ball);
		Wind(Make("WindEnder", 1.2f, 0.5f, 7, windZone), 1.2f, 1, 2, player, ball);
		GameObject killer = Make("Killer", 60, 1, -30, null);
		killer.AddComponent<Rigidbody>().drag = 1;
		killer.AddComponent<CapsuleCollider>();
		CheapChaseScript chase = killer.AddComponent<CheapChaseScript>();
		chase.enabled = false;
		chase.TargetName = "Player";
		chase.Acceleration = 2500;
		chase.SearchingSpeed = 2;
		chase.ChaseSpeed = 4;
		chase.GrabRange = 1;
		chase.FindTargetTimer = 1;
		GameObject eyes = Make("Eyes", 0, 0, 0, killer);
		Box(eyes, 12, 4, 12, true);
		eyes.AddComponent<IdentifyTarget>();
		GameObject car = Chaser("car", 30, -14, 10, Make("CarStop", -10, 1, -14, null), player, 0, -10);
		car.GetComponent<EnemyNav>().Killer = killer;
		GameObject acquire = Make("Acquire", 0, 0, 0, car);
		Box(acquire, 14, 4, 14, true);
		acquire.AddComponent<AcquireTarget>().Target = player;

		// Further off
		GameObject awakened = Make("TheAwakened", 8, 1, 12, null);
		awakened.SetActive(false);
		GameObject vent = Make("Vent", 8, 2, 8, null);
		vent.transform.localScale = new Vector3(3, 4, 3);
		vent.AddComponent<Rigidbody>().isKinematic = true;
		vent.AddComponent<BoxCollider>();
		vent.AddComponent<GhostTimer>().TheAwakened = awakened;
		vent.AddComponent<AwakeTrigger>().Target = awakened;
		GameObject flare = Make("Flare", 0, 5, 30, null);
		flare.AddComponent<Light>();
		flare.AddComponent<FlareScaleScript>().main = camera;
		GameObject icon = Make("Icon", 0, 0, 0, null);
		icon.AddComponent<Renderer>();
		IconFadeScript fade = icon.AddComponent<IconFadeScript>();
		fade.Papa = ball;
		fade.FadeInStart = 20;
		fade.FadeInEnd = 5;
	}

	static GameObject Make(string name, float x, float y, float z, GameObject parent)
	{
		GameObject go = new GameObject(name);
		if (parent)
		{
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static BoxCollider Box(GameObject go, float x, float y, float z, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
		return box;
	}

	static AudioSource Sound(GameObject go, string clip)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = clip == null ? null : Clip(clip);
		return source;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	static Texture2D Picture(string name)
	{
		return new Texture2D { name = name };
	}

	static GUISkin Skin(string name)
	{
		return new GUISkin { name = name };
	}

	/// <summary>The main menu's camera, or the pause menu on Game.</summary>
	static void Menu(GameObject go)
	{
		Sound(go, null);
		MenuScript menu = go.AddComponent<MenuScript>();
		menu.Start1 = Skin("Start1");
		menu.Start2 = Skin("Start2");
		menu.Quit = Skin("Quit");
		menu.Selected = Skin("Selected");
		menu.req = Skin("req");
		menu.title = Picture("title");
		menu.mirerel = Picture("mirerel");
		menu.howToKill = Picture("howToKill");
		menu.howToBuild = Picture("howToBuild");
		menu.SwitchSound = Clip("SwitchSound");
		menu.ClickSound = Clip("ClickSound");
		menu.OpenSpeed = 2;
	}

	/// <summary>A GUIMessage trigger across the forward way, z units ahead.</summary>
	static void Message(string name, float z, GameObject player)
	{
		GameObject go = Make(name, 0, 1, z, null);
		go.tag = "Trigger";
		Box(go, 6, 2, 2, true);
		GUIMessage message = go.AddComponent<GUIMessage>();
		message.Text = name + " Text";
		message.Text2 = name + " Text2";
		message.font = Skin("font");
		message.Duration = 1;
		message.Player = player;
	}

	/// <summary>A door's trigger with its Hinge, shut at 90 degrees, and the Door on the hinge.</summary>
	static DoorScript Door(string name, float x, float z, string position)
	{
		GameObject go = Make(name, x, 1, z, null);
		Box(go, 6, 3, 2, true);
		Sound(go, null);
		GameObject hinge = Make("Hinge", 0, 0, 0, go);
		hinge.transform.localRotation = Quaternion.Euler(0, 90, 0);
		Make("Door", 0.5f, 0, 0, hinge).transform.localScale = new Vector3(1, 2, 0.1f);
		DoorScript door = go.AddComponent<DoorScript>();
		door.OpenSpeed = 1;
		door.CloseSpeed = 1;
		door.OpenAngle = 0;
		door.ClosedAngle = 90;
		door.position = position;
		door.OpenSound = Clip("OpenSound");
		door.CloseSound = Clip("CloseSound");
		door.LockSound = Clip("LockSound");
		door.KnockingSound = Clip("KnockingSound");
		return door;
	}

	static void Kidnapper(string name, float x, float z, float size, GameObject player)
	{
		GameObject go = Make(name, x, 1, z, null);
		Box(go, size, 4, size, true);
		KidnapEvent kidnap = go.AddComponent<KidnapEvent>();
		kidnap.Player = player;
		kidnap.SpawnZone = Make("SpawnZone", 0, 1, 0, null);
		kidnap.Bag = Picture("Bag");
		kidnap.Black = Picture("Black");
		kidnap.BaggedSound = Clip("BaggedSound");
		kidnap.TaggedSound = Clip("TaggedSound");
		kidnap.Threat1 = Clip("Threat1");
		kidnap.Threat2 = Clip("Threat2");
		kidnap.Threat3 = Clip("Threat3");
		kidnap.Threat4 = Clip("Threat4");
		kidnap.BadFoot = Clip("BadFoot");
	}

	/// <summary>
	/// The monster or the car at x, z, with its two lights and its collider, and the CarTrigger at
	/// triggerX, triggerZ that starts it.
	/// </summary>
	static GameObject Chaser(string name, float x, float z, float speed, GameObject target, GameObject player, float triggerX, float triggerZ)
	{
		GameObject go = Make(name, x, 1, z, null);
		go.AddComponent<NavMeshAgent>().speed = speed;
		go.AddComponent<EnemyNav>().Target = target;
		Sound(go, name + "Sound");
		Make("Light0", 0, 1, 0, go).AddComponent<Light>().enabled = false;
		Make("Light1", 0, 1, 0, go).AddComponent<Light>().enabled = false;
		Make("Hitbox", 0, 0, 0, go).AddComponent<SphereCollider>().enabled = false;
		GameObject trigger = Make(name + "Trigger", triggerX, 1, triggerZ, null);
		Box(trigger, 6, 4, 6, true);
		CarTrigger start = trigger.AddComponent<CarTrigger>();
		start.Triggerer = player;
		start.BadGuy = go;
		start.CarStarter = Make(name + "Starter", x, 1, z, null);
		Sound(start.CarStarter, name + "Starter");
		start.CarStartTimer = 1;
		return go;
	}

	/// <summary>A WindMaker trigger in the wind zone, whose sound is the zone's.</summary>
	static void Wind(GameObject go, float x, float y, float z, GameObject player, GameObject ball)
	{
		Box(go, x, y, z, true);
		WindMaker maker = go.AddComponent<WindMaker>();
		maker.Player = player;
		maker.Ball = ball;
		maker.Wind = go.transform.parent.gameObject;
	}
}
