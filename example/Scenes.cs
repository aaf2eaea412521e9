// The game's three scenes, built as their Unity scenes hold them: every object that the scripts find by name or
// take in a public field, with the components that they get. Blank placeholders stand in for the art.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs from EngineHost.Load after the old scene's objects are destroyed. Order
/// matters: a behaviour's Awake runs as it is added to an active object, and the next frame calls
/// Start in creation order.
/// </summary>
public static class Scenes
{
	// Empties the engine and registers the scenes in build order.
	public static void Register()
	{
		// Reset also forgets the PlayerPrefs file, so KeepPrefs has to be called after Register,
		// as the program does.
		EngineHost.Reset();
		// The order gives the indices MainMenu 0, Tutorial 1 and GamePlay 2, and LoadLevel by name
		// looks for exactly these names.
		EngineHost.Register("MainMenu", Menu);
		EngineHost.Register("Tutorial", () => Mission(true));
		EngineHost.Register("GamePlay", () => Mission(false));
	}

	static GameObject UI(string name, float y, float scale, params Type[] components)
	{
		// With RectTransform in the list, the constructor makes it the transform and skips it
		// among the rest, so it is added once.
		var go = new GameObject(name, components.Append(typeof(RectTransform)).ToArray());
		go.transform.localPosition = new Vector2(0, y);
		go.transform.localScale = new Vector3(scale, scale, scale);
		return go;
	}

	/// <summary>
	/// The components are added while the object is still active, so their Awake runs here, and
	/// their Start and Update wait until SetActive(true). GameObject.Find skips inactive objects,
	/// so scripts can reach these only through the fields set below.
	/// </summary>
	static GameObject Hidden(string name, params Type[] components)
	{
		var go = new GameObject(name, components);
		go.SetActive(false);
		return go;
	}

	static Transform Point(string name, float x, float z)
	{
		var t = new GameObject(name).transform;
		t.position = new Vector3(x, 0, z);
		return t;
	}

	static void Button(string name, GameObject target, string message, params Type[] components)
	{
		var button = new GameObject(name, components.Append(typeof(tk2dButton)).ToArray()).GetComponent<tk2dButton>();
		button.targetObject = target;
		button.messageName = message;
	}

	static void Menu()
	{
		new GameObject("MainMenu", typeof(MainMenu));
		// Its AudioSource plays on load (Play On Awake in the Unity scene).
		new GameObject("BgSound", typeof(AudioSource), typeof(BgSoundController)).GetComponent<AudioSource>().Play();
		UI("store", 525, 1);
		UI("store1", 525, 1);
		UI("notenoughcash", 525, 1);
		UI("lock", 0, 1);
		// Both spellings are built for i = 1 to 5, "lock 1" and "lock1" up to "lock 5" and
		// "lock5", which makes ten objects besides "lock".
		for (int i = 1; i <= 5; i++) { UI("lock " + i, 0, 1); UI("lock" + i, 0, 1); }
		UI("failvideo", 0, 0);
		UI("congo", 0, 0);
		UI("Play", 0, 1, typeof(ButtonEffect));
		UI("Button (4)", -200, 1, typeof(DownArrowEffect));
	}

	// Tutorial and GamePlay hold the same objects; the Tutorial also has its hints. The phone comes last, so that
	// the scripts that find the character, map and minicam start before it hides them.
	static void Mission(bool tutorial)
	{
		// The timer is made first, so its Start clears the static mission flags before any later
		// script's Start reads them in the same frame.
		new GameObject("timer", typeof(timer));
		// The walk command finds the player by the Player tag and hands its BoxCollider to the
		// trigger as the body.
		var player = new GameObject("Character-Platformer-01-Red", typeof(Controller3DExample), typeof(BoxCollider), typeof(Animator)) { tag = "Player" };
		var sphere = new GameObject("Sphere", typeof(Animator));
		var minicam = new GameObject("MiniCam", typeof(Camera));
		var joystick = new GameObject("joystick");
		var colliders = new GameObject("colliders");
		var capsule = new GameObject("capsule");
		var light = Hidden("light");
		GameObject[] targets = new GameObject[20], ladders = new GameObject[20], workers = new GameObject[20];
		for (int i = 0; i < 20; i++)
		{
			targets[i] = new GameObject("target" + i, typeof(BoxCollider), typeof(CollisionDetection));
			// Targets stand 10 apart along x on the line z = 100: target0 is at -100 and target19
			// at 90. Worker i is placed on target i.
			targets[i].transform.position = new Vector3(10 * i - 100, 0, 100);
			ladders[i] = Hidden("ladder" + i);
			workers[i] = Hidden("worker" + i, typeof(Animator), typeof(AudioSource), typeof(upstairs));
			workers[i].transform.position = targets[i].transform.position;
			workers[i].GetComponent<upstairs>().light = light;
		}
		var map = new GameObject("map", typeof(ReachPoint));
		var reach = map.GetComponent<ReachPoint>();
		// ReachPoint's Awake has already run by the time these fields are set, so it sees them
		// only from its Start on.
		reach.capsule = capsule;
		reach.canvas = Hidden("canvas");
		reach.array = targets;
		reach.ladders = ladders;
		reach.characters = workers;
		reach.joystick = joystick;
		reach.playerhammer = Hidden("player hammer");
		reach.playerdriver = Hidden("player driver");
		reach.playerwranch = Hidden("player wrench");
		reach.playerhat = Hidden("player hat");
		new GameObject("Particles", typeof(ParticleSystem), typeof(Renderer)) { tag = "Particles" };
		new GameObject("sparks", typeof(Renderer), typeof(AnimatedTexture));
		new GameObject("playerarrow", typeof(ArrowEffect));
		new GameObject("switchon", typeof(AudioSource));
		new GameObject("Camera", typeof(Camera));
		// Because it is disabled, frames skip its Start and Update until a script enables it.
		UI("stairsbutton", 0, 1, typeof(ScaleBtnEffect)).GetComponent<ScaleBtnEffect>().enabled = false;
		UI("instructions", 0, 0);
		UI("tips", 0, 0);
		foreach (var tool in new[] { "hammer", "Wrench", "s-driver" }) new GameObject(tool).transform.localScale = Vector3.zero;
		new GameObject("cap", typeof(SkinnedMeshRenderer)).GetComponent<SkinnedMeshRenderer>().enabled = false;
		UI("failuretext", 0, 1, typeof(Text), typeof(failure_text));
		if (tutorial)
		{
			var hints = new GameObject("tutorial", typeof(Tutoria)).GetComponent<Tutoria>();
			hints.phonetext = UI("phonetext", 0, 1);
			hints.maptext = Hidden("maptext");
			hints.pointtext = Hidden("pointtext");
			hints.redzone = Hidden("redzone");
			UI("hand", 0, 1);
		}
		new GameObject("people");
		new GameObject("Cars");
		// Asset takes it out of the scene list, so it gets no Start or Update and Lookup and Find
		// miss it. The cars hold it as a prefab.
		var enemies = EngineHost.Asset(new GameObject("enemies", typeof(Animator)));
		for (int c = 1; c <= 2; c++)
		{
			var car = new GameObject("car" + c, typeof(BoxCollider), typeof(AudioSource), typeof(car_movement)).GetComponent<car_movement>();
			float x = 50 * c;
			car.transform.position = new Vector3(x - 4, 0, 4);
			// The points make a 12 by 12 square. For car1, x = 50 gives (50,12), (62,12), (62,0)
			// and (50,0) on x and z, and the car starts at (46,0,4).
			car.point1 = Point("car" + c + " point1", x, 12);
			car.point2 = Point("car" + c + " point2", x + 12, 12);
			car.point3 = Point("car" + c + " point3", x + 12, 0);
			car.point4 = Point("car" + c + " point4", x, 0);
			car.car = car.transform;
			car.enemies = enemies;
		}
		var walker = new GameObject("walker", typeof(people_walking)).GetComponent<people_walking>();
		walker.transform.position = new Vector3(-50, 0, -5);
		walker.point1 = Point("walker point1", -50, 0);
		walker.point2 = Point("walker point2", -50, 12);
		new GameObject("wire", typeof(Renderer), typeof(scrollUv));
		var arrow = new GameObject("arrow", typeof(DownArrowEffect), typeof(lookAt));
		arrow.transform.position = new Vector3(0, 5, 0);
		arrow.GetComponent<lookAt>().target = capsule.transform;
		// The first one is named "Vpoint" with no number, and the rest are Vpoint1 to Vpoint19.
		for (int i = 0; i < 20; i++) new GameObject(i == 0 ? "Vpoint" : "Vpoint" + i, typeof(vigo_movement));
		new GameObject("Silly_Phone", typeof(BoxCollider));
		var phone = new GameObject("Phone", typeof(switching_camera));
		var switching = phone.GetComponent<switching_camera>();
		switching.character = player;
		switching.joystick = joystick;
		switching.colliders = colliders;
		switching.map = map;
		switching.minicam = minicam;
		switching.sphere = sphere;
		Button("Phone.2", phone, "phone", typeof(tk2dSprite), typeof(BlinkEffect));
		Button("Back", phone, "Back");
	}
}
