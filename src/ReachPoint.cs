/*
 * Chooses one of twenty destination buildings at start, marks it with a large capsule, and handles
 * what happens when the player reaches it. Start stores the choice in the static number, which
 * indexes the matching arrays array, ladders and characters together, and it equips tools from
 * PlayerPrefs flags. Each frame Update places the particle effects near the destination and turns
 * the player arrow toward the capsule. A mouse click shrinks the minimap and advances the
 * tutorial. When CollisionDetection.touch is set, Update shows the ladder and worker, starts the
 * run animation and, if timer.stair is set, tweens the worker to a fixed point before this object
 * turns itself off.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ReachPoint : MonoBehaviour {
    /// <summary>
    /// Static, so it is shared by every ReachPoint and readable from other classes; array and
    /// characters must hold an entry for every index that can be chosen, up to 19, and ladders must
    /// as well by the time touch is raised.
    /// </summary>
    public static int number;
    int i;
    public GameObject capsule;
    public GameObject canvas;
    public GameObject[] array;
    public GameObject[] ladders;
    public GameObject[] characters;
    public GameObject joystick;
    /// <summary>
    /// Filled in Update from the chosen character so that wait() can reach that Animator after its
    /// delay.
    /// </summary>
    private Animator anim;
    /// <summary>
    /// Static; set true by any left click in Update, and Start does not reset it.
    /// </summary>
    public static bool clicked;
	/// <summary>
	/// After Start, exactly one of hammer, driver and wrench is active when any of the Hospital,
	/// Driver or Wrench flags is 1; with none set they keep their scene state.
	/// </summary>
	public GameObject playerhammer;
	public GameObject playerdriver;
	public GameObject playerwranch;
	public GameObject playerhat;

    // Use this for initialization
    void Start () {
	// The Hospital flag picks 9; otherwise Random.Range with int arguments excludes the upper
	// bound, so number is 0 to 19, one index per destination building in array, ladders and characters.
	number = PlayerPrefs.GetInt ("Hospital") == 1 ? 9 : Random.Range(0, 20);
        // Indexes 8 and 15 are redirected to 12, so with Hospital off building 12 comes up with a
        // chance of 3 in 20 and every other index with 1 in 20.
        if((number == 8) ||(number == 15))
        {
        number=12;
        }

		capsule.transform.localScale = new Vector3 (10, 10, 10);
		// Each pass hides array[i] and then re-shows array[number], so after the loop only the
		// chosen building is active; the capsule, scaled to 10 above, sits at height -12 under
		// that building's local x and z.
		for (i = 0; i < array.Length; i++) {
			array [i].SetActive (false);
			array [number].SetActive (true);
			capsule.transform.position = new Vector3 (array [number].transform.localPosition.x, -12, array [number].transform.localPosition.z);
		}
		// The minimap camera starts with a viewport covering the whole screen, 0 to 1 on both
		// axes, until a click shrinks it in Update.
		GameObject.Find ("MiniCam").GetComponent<Camera> ().rect = new Rect (0, 0, 1f, 1f);
		// The Hospital flag, which already chose building 9 above, also hands the player the hammer.
		if (PlayerPrefs.GetInt ("Hospital") == 1) {
		number=9;
			playerhammer.SetActive (true);
			playerwranch.SetActive (false);
			playerdriver.SetActive (false);
		}
		// The tool checks run in order and each hides the other two, so a later flag wins: with
		// Hospital and Wrench both 1 the player ends with the wrench, not the hammer.
		if (PlayerPrefs.GetInt ("Driver") == 1) {
			playerdriver.SetActive (true);
			playerhammer.SetActive (false);
			playerwranch.SetActive (false);
		}
       if (PlayerPrefs.GetInt("Wrench") == 1) {
            playerwranch.SetActive(true);
            playerdriver.SetActive(false);
            playerhammer.SetActive(false);
        }
        // The hat is only switched on here; with the flag unset its active state stays as in the
        // scene.
        if (PlayerPrefs.GetInt("Hat") == 1) {
            playerhat.SetActive(true);

            }
	}
	
	// Update is called once per frame
	void Update () {
	// Fetched every frame so that wait(), which runs a second later, uses the Animator of the
	// current destination's character.
	anim = characters [number].GetComponent<Animator> ();

        // Any left-button press shrinks the minimap to a viewport 20% wide and 20% tall, with its
        // lower edge at 60% of the screen height. It shows the canvas and sets Tutoria.maptaped,
        // which makes Tutoria swap the map hint for the point hint and red zone.
        if(Input.GetMouseButtonDown(0))
        {

		            GameObject.Find("MiniCam").GetComponent<Camera>().rect=new Rect(0, 0.6f, 0.2f, 0.2f);
            clicked=true;
            canvas.SetActive(true);
            Tutoria.maptaped = true;
        }
        // characters[number] is activated before the coroutine starts on its component, because
        // Unity cannot start a coroutine on an inactive object.
        if(CollisionDetection.touch)
        {
	            joystick.SetActive(false);
        	ladders[number].SetActive(true);
	        characters [number] .SetActive (true);
	            // This object is deactivated below, which would stop its own coroutines, so the
	            // coroutine runs on the worker, which stays active.
	            characters [number].GetComponent<upstairs> ().StartCoroutine (wait());
	        // SetActive(false) does not cut short the current Update, so the code below still runs
	        // this frame. After that Update is no longer called, so timer.stair is checked only at
	        // this moment and the particle and arrow placement stops.
	        gameObject.SetActive(false);
	        gameObject.transform.localScale=new Vector3(0,0,0);
            if(timer.stair)
            {

            // Each index has its own target, all at y 7.1, reached linearly after a 2 s delay;
            // when the tween ends, iTween sends placeCamera to this object. Indexes 8 and 15 have
            // no branch, in line with the remap in Start.
            if(number==0)
            {
                iTween.MoveTo(characters[number], iTween.Hash("delay",2f,"x", -30f, "y", 7.1f, "z", 51.98f, "easetype", iTween.EaseType.linear,"oncomplete","placeCamera","oncompletetarget", gameObject ));
            }
            if(number==1)
            {
                   iTween.MoveTo(characters[number], iTween.Hash("delay",2f,"x", 9.1f, "y", 7.1f, "z", 94.5f, "easetype", iTween.EaseType.linear,"oncomplete","placeCamera","oncompletetarget", gameObject ));

            }
            if(number==2)
            {
                   iTween.MoveTo(characters[number], iTween.Hash("delay",2f,"x", 9.29f, "y", 7.1f, "z", 101.6f, "easetype", iTween.EaseType.linear,"oncomplete","placeCamera","oncompletetarget", gameObject ));

            }
            if(number==3)
            {
                   iTween.MoveTo(characters[number], iTween.Hash("delay",2f,"x", 21.67f, "y", 7.1f, "z", 64.03f, "easetype", iTween.EaseType.linear,"oncomplete","placeCamera","oncompletetarget", gameObject ));

            }
            if(number==4)
            {
                   iTween.MoveTo(characters[number], iTween.Hash("delay",2f,"x", 28.26f, "y", 7.1f, "z", 70.46f, "easetype", iTween.EaseType.linear,"oncomplete","placeCamera","oncompletetarget", gameObject ));

            }
            if(number==5)
            {
                   iTween.MoveTo(characters[number], iTween.Hash("delay",2f,"x", 10.35f, "y", 7.1f, "z", 130.68f, "easetype", iTween.EaseType.linear,"oncomplete","placeCamera","oncompletetarget", gameObject ));

            }
            if(number==6)
            {
                   iTween.MoveTo(characters[number], iTween.Hash("delay",2f,"x", -4.48f, "y", 7.1f, "z", 130.75f, "easetype", iTween.EaseType.linear,"oncomplete","placeCamera","oncompletetarget", gameObject ));

            }
            if(number==7)
            {
                   iTween.MoveTo(characters[number], iTween.Hash("delay",2f,"x", -18.23f, "y", 7.1f, "z", 147.21f, "easetype", iTween.EaseType.linear,"oncomplete","placeCamera","oncompletetarget", gameObject ));

            }
            if(number==9)
            {
                   iTween.MoveTo(characters[number], iTween.Hash("delay",2f,"x", -40.22f, "y", 7.1f, "z", 147.61f, "easetype", iTween.EaseType.linear,"oncomplete","placeCamera","oncompletetarget", gameObject ));

            }
            if(number==10)
            {
                   iTween.MoveTo(characters[number], iTween.Hash("delay",2f,"x", -40.2f, "y", 7.1f, "z", 154.98f, "easetype", iTween.EaseType.linear,"oncomplete","placeCamera","oncompletetarget", gameObject ));

            }
            if(number==11)
            {
                   iTween.MoveTo(characters[number], iTween.Hash("delay",2f,"x", -22.38f, "y", 7.1f, "z", 154.56f, "easetype", iTween.EaseType.linear,"oncomplete","placeCamera","oncompletetarget", gameObject ));

            }
            if(number==12)
            {
                   iTween.MoveTo(characters[number], iTween.Hash("delay",2f,"x", -33.06f, "y", 7.1f, "z", 123.78f, "easetype", iTween.EaseType.linear,"oncomplete","placeCamera","oncompletetarget", gameObject ));

            }
            if(number==13)
            {
                   iTween.MoveTo(characters[number], iTween.Hash("delay",2f,"x", -26.36f, "y", 7.1f, "z", 101.36f, "easetype", iTween.EaseType.linear,"oncomplete","placeCamera","oncompletetarget", gameObject ));

            }
            if(number==14)
            {
                   iTween.MoveTo(characters[number], iTween.Hash("delay",2f,"x", -38.71f, "y", 7.1f, "z", 74.25f, "easetype", iTween.EaseType.linear,"oncomplete","placeCamera","oncompletetarget", gameObject ));

            }
            if(number==16)
            {
                   iTween.MoveTo(characters[number], iTween.Hash("delay",2f,"x", -14.6f, "y", 7.1f, "z", 94.51f, "easetype", iTween.EaseType.linear,"oncomplete","placeCamera","oncompletetarget", gameObject ));

            }
            if(number==17)
            {
                   iTween.MoveTo(characters[number], iTween.Hash("delay",2f,"x", 16.68f, "y", 7.1f, "z", 87.05f, "easetype", iTween.EaseType.linear,"oncomplete","placeCamera","oncompletetarget", gameObject ));

            }
            if(number==18)
            {
                   iTween.MoveTo(characters[number], iTween.Hash("delay",2f,"x", -4.26f, "y", 7.1f, "z", 87.4f, "easetype", iTween.EaseType.linear,"oncomplete","placeCamera","oncompletetarget", gameObject ));

            }
            if(number==19)
            {
                   iTween.MoveTo(characters[number], iTween.Hash("delay",2f,"x", 9.36f, "y", 7.1f, "z", 115.96f, "easetype", iTween.EaseType.linear,"oncomplete","placeCamera","oncompletetarget", gameObject ));

            }
            }
        }
        // The Particles object, and sparks when present, are placed at y 9 near the destination.
        // For index 0 that is (-30, 9, 53), just above the worker's tween target (-30, 7.1,
        // 51.98). GameObject.Find returns null for absent or inactive objects, which is why sparks
        // is checked first.
        if(number==0)
        {
            GameObject.Find("Particles").transform.position=new Vector3(-30f, 9f, 53f);
        if(GameObject.Find("sparks"))
        {
        GameObject.Find("sparks").transform.position=new Vector3(-30f, 9f, 53f);
        }
        }
        if(number==1)
        {
            GameObject.Find("Particles").transform.position=new Vector3(9.0f, 9.0f, 93.0f);
        if(GameObject.Find("sparks"))
        {
        GameObject.Find("sparks").transform.position=new Vector3(9f, 9f, 93f);
        }
        }
        if(number==2)
        {
            GameObject.Find("Particles").transform.position=new Vector3(11f, 9f, 101.6f);
        if(GameObject.Find("sparks"))
        {
           GameObject.Find("sparks").transform.position=new Vector3(11f, 9f, 101.6f);
        }
        }
        if(number==3)
        {
            GameObject.Find("Particles").transform.position=new Vector3(23 , 9f,64  );
        if(GameObject.Find("sparks"))
        {
            GameObject.Find("sparks").transform.position=new Vector3(23 , 9f,64 );
        }
        }
        if(number==4)
        {
            GameObject.Find("Particles").transform.position=new Vector3(26.5f , 9f,70.5f );
        if(GameObject.Find("sparks"))
        {
            GameObject.Find("sparks").transform.position=new Vector3(26.5f , 9f,70.5f );
        }
        }
        if(number==5)
        {
            GameObject.Find("Particles").transform.position=new Vector3(10.5f , 9f,129  );
        if(GameObject.Find("sparks"))
        {
            GameObject.Find("sparks").transform.position=new Vector3(10.5f , 9f,129 );
        }
        }
        if(number==6)
        {
            GameObject.Find("Particles").transform.position=new Vector3(-4.25f , 9f,129   );
        
        if(GameObject.Find("sparks"))
        {
            GameObject.Find("sparks").transform.position=new Vector3(-4.25f , 9f,129  );
        }
        }
        if(number==7)
        {
            GameObject.Find("Particles").transform.position=new Vector3(-18.2f , 9f, 149 );
        if(GameObject.Find("sparks"))
        {
            GameObject.Find("sparks").transform.position=new Vector3(-18.2f , 9f,149  );
        }
        }
           if(number==8)
        {
            GameObject.Find("Particles").transform.position=new Vector3(-29f , 9f,149  );
        if(GameObject.Find("sparks"))
        {
            GameObject.Find("sparks").transform.position=new Vector3(-29f , 9f,149  );
        }
        }
        if(number==9)
        {
            GameObject.Find("Particles").transform.position=new Vector3(-40f , 9f, 150 );
        if(GameObject.Find("sparks"))
        {
            GameObject.Find("sparks").transform.position=new Vector3(-40f , 9f, 150  );
        }
        }
        if(number==10)
        {
            GameObject.Find("Particles").transform.position=new Vector3(-40f , 9f, 153 );
        if(GameObject.Find("sparks"))
        {
            GameObject.Find("sparks").transform.position=new Vector3(-40f , 9f, 153 );
        }
        }
        if(number==11)
        {
            GameObject.Find("Particles").transform.position=new Vector3(-22.5f , 9f,153  );
        if(GameObject.Find("sparks"))
        {
            GameObject.Find("sparks").transform.position=new Vector3(-22.5f , 9f,153  );
        }
        }
        if(number==12)
        {
            GameObject.Find("Particles").transform.position=new Vector3(-33f , 9f, 125.5f );
        if(GameObject.Find("sparks"))
        {
            GameObject.Find("sparks").transform.position=new Vector3(-33f , 9f, 125.5f );
        }
        }
        if(number==13)
        {
            GameObject.Find("Particles").transform.position=new Vector3(-25f , 9f,101.5f  );
        if(GameObject.Find("sparks"))
        {
            GameObject.Find("sparks").transform.position=new Vector3(-25f , 9f,101.5f  );
        }
        }
        if(number==14)
        {
            GameObject.Find("Particles").transform.position=new Vector3(-37f , 9f, 74.25f );
        if(GameObject.Find("sparks"))
        {
            GameObject.Find("sparks").transform.position=new Vector3(-37f , 9f, 74.25f );
        }
        }
        if(number==15)
        {
            GameObject.Find("Particles").transform.position=new Vector3(-31.5f , 9f, 92.5f );
        if(GameObject.Find("sparks"))
        {
            GameObject.Find("sparks").transform.position=new Vector3(-31.5f , 9f, 92.5f);
        }
        }
        if(number==16)
        {
            GameObject.Find("Particles").transform.position=new Vector3(-15f , 9f,92.5f  );
        if(GameObject.Find("sparks"))
        {
            GameObject.Find("sparks").transform.position=new Vector3(-15f , 9f,92.5f  );
        }
        }
        if(number==17)
        {
            GameObject.Find("Particles").transform.position=new Vector3(16.8f , 9f, 89 );
        if(GameObject.Find("sparks"))
        {
            GameObject.Find("sparks").transform.position=new Vector3(16.8f , 9f, 89 );
        }
        }
        if(number==18)
        {
            GameObject.Find("Particles").transform.position=new Vector3(-4.3f , 9f,89  );
        if(GameObject.Find("sparks"))
        {
            GameObject.Find("sparks").transform.position=new Vector3(-4.3f , 9f,89  );
        }
        }
        if(number==19)
        {
            GameObject.Find("Particles").transform.position=new Vector3(11  , 9f,116  );
        if(GameObject.Find("sparks"))
        {
            GameObject.Find("sparks").transform.position=new Vector3(11  , 9f,116  );
        }
        }
        // Turns the player arrow toward the capsule every frame so it keeps pointing at the
        // destination; skipped when no active object of that name exists.
        if(GameObject.Find("playerarrow")) {
        GameObject.Find("playerarrow").transform.LookAt(capsule.transform);
        }

    }
    /// <summary>
    /// Waits one second and then sets Run on the Animator held in anim; it runs on the character's
    /// upstairs component, not on this object.
    /// </summary>
    private IEnumerator wait()
    {
        yield return new WaitForSeconds(1f);
        anim.SetBool("Run", true);

    }
}
