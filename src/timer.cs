using UnityEngine;

/// <summary>
/// Mission flags that the other scripts read and set: the stairs and tool buttons call stairs() and tools(),
/// upstairs clears stair and tool once it has seen them, car_movement sets gameover and upstairs sets
/// missioncomplete.
/// </summary>
public class timer : MonoBehaviour {
	public static bool gameover;
	public static bool stair;
	public static bool tool;
	public static bool missioncomplete;
	// Use this for initialization
	void Start () {
		// The flags are static, so they are reset here when the scene is loaded again.
		gameover=false;
		stair=false;
		tool=false;
		missioncomplete=false;
	}
	public void stairs()
	{
		stair=true;
	}
	public void tools()
	{
		tool=true;
	}
}
