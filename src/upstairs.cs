/*
 * Drives a repair sequence around a numbered point. On load it hides crowd and traffic objects and
 * picks the visible tool from saved PlayerPrefs flags. Each frame it parks a light and particle
 * effects above the point chosen by ReachPoint.number. Two static flags on timer act as one-shot
 * triggers: stair tweens this object to a per-point position and then resets the camera, and tool
 * runs a timed hand animation that switches the light on and, outside the Tutorial scene, raises
 * timer.missioncomplete.
 */
using UnityEngine;
using System.Collections;

public class upstairs : MonoBehaviour {
	/// <summary>
	/// Start overwrites this with this object's own Animator, so any value set in the Inspector is
	/// not kept.
	/// </summary>
	public Animator anim;
	/// <summary>
	/// Update dereferences this every frame and wait activates it, so it has to be assigned before
	/// the first frame.
	/// </summary>
	public GameObject light;
	/// <summary>
	/// Makes the completion sound in wait play at most once. Start resets it to false only outside
	/// the Tutorial scene.
	/// </summary>
	bool once;
	void Start () {
		
				anim = transform.GetComponent<Animator>();

		// Raises the sorting order of every object tagged Particles to 500. Each such object must
		// carry a ParticleSystem, whose GameObject supplies the Renderer, and the tag search is
		// repeated on every pass.
		for (int i=0; i<GameObject.FindGameObjectsWithTag("Particles").Length;i++)
		{
			GameObject.FindGameObjectsWithTag("Particles")[i].GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder= 500;
		}
		// Outside the Tutorial scene, people and Cars are looked up with no null check, so both
		// must exist and be active there.
		if(Application.loadedLevelName!="Tutorial")
		{
			GameObject.Find ("people").SetActive(false);
			GameObject.Find ("Cars").SetActive(false);

			// GameObject.Find only returns active objects, so an inactive hammer is passed over
			// here as in the scale checks below.
			if(PlayerPrefs.GetInt("Hospital")==1 && GameObject.Find("hammer"))
			{
				GameObject.Find ("hammer").SetActive(true);
			}
			once = false;
			// Hat only shows the cap's skinned mesh and does not interact with the tool flags
			// below.
			if(PlayerPrefs.GetInt("Hat")==1)
			{
				if (GameObject.Find("cap"))
				{
					
				GameObject.Find("cap").GetComponent<SkinnedMeshRenderer>().enabled = true; 
				}
			}
			
			// The three tool flags are applied in the order Wrench, Driver, Hospital. Each one
			// hides the other two tools by zero scale, so when several flags are 1 the later one
			// wins: Wrench=1 with Hospital=1 leaves only the hammer, at scale 10. With no flag
			// set, the tool scales stay as they are. Zero scale hides a tool but keeps it active,
			// so later GameObject.Find calls still reach it.
			if(PlayerPrefs.GetInt("Wrench")==1)
			{
				if(GameObject.Find("Wrench"))
				{ 
				GameObject.Find("Wrench").transform.localScale = new Vector3(0.08f,0.08f,0.08f);
				}
				if(GameObject.Find("s-driver"))
				{ 
				GameObject.Find("s-driver").transform.localScale = new Vector3(0,0,0);
				}
				if(GameObject.Find("hammer"))
				{ 
				GameObject.Find("hammer").transform.localScale = new Vector3(0,0,0);
				}
				
			}
			if(PlayerPrefs.GetInt("Driver")==1)
			{			
				if(GameObject.Find("Wrench"))
				{ 
				GameObject.Find("Wrench").transform.localScale = new Vector3(0,0,0);
				}
				if(GameObject.Find("s-driver"))
				{ 
				GameObject.Find("s-driver").transform.localScale = new Vector3(0.1f,0.1f,0.1f);
				}
				if(GameObject.Find("hammer"))
				{ 
				GameObject.Find("hammer").transform.localScale = new Vector3(0,0,0);
				}
				
			}
			
			if(PlayerPrefs.GetInt("Hospital")==1)
			{
				
				if(GameObject.Find("Wrench"))
				{ 
				GameObject.Find("Wrench").transform.localScale = new Vector3(0,0,0);
				}
				if(GameObject.Find("s-driver"))
				{ 
				GameObject.Find("s-driver").transform.localScale = new Vector3(0,0,0);
				}
				if(GameObject.Find("hammer"))
				{ 
				GameObject.Find("hammer").transform.localScale = new Vector3(10,10,10);
				}
				
			}
		}
		// This runs in every scene, so stairsbutton must exist and be active.
		GameObject.Find ("stairsbutton").GetComponent<RectTransform>().localScale= new Vector2 (0.6f,0.6f);

		// Outside Tutorial, these two objects were already deactivated above, so Find returns null
		// and both checks are skipped. In Tutorial they are switched off here only if present.
		if( GameObject.Find("Cars"))
		{
			GameObject.Find ("Cars").SetActive(false);
		}
		if( GameObject.Find("people"))
		{
			GameObject.Find ("people").SetActive(false);
		}
		
	}
	


	
	/// <summary>
	/// Reads ReachPoint.number every frame with no change detection and mirrors it into positions.
	/// Values outside 0–19 leave the light and the effects where they are.
	/// </summary>
	void Update () {

		// Each case puts the light at y 8.4 and the Particles and sparks objects 0.6 higher at y
		// 9, with the same x and z. For example, number 3 gives the light (23, 8.4, 64) and the
		// effects (23, 9, 64). Particles is found by name with no null check, while sparks is
		// optional.
		if (ReachPoint.number == 0) {
						light.transform.position = new Vector3(-30f,8.4f,53f);
						GameObject.Find ("Particles").transform.position = new Vector3(-30f,9f,53f);
			if( GameObject.Find("sparks"))
			{
				GameObject.Find ("sparks").transform.position = new Vector3(-30f,9f,53f);
			}

		}
		if (ReachPoint.number == 1) {
						light.transform.position = new Vector3(9f,8.4f,93f);
						GameObject.Find ("Particles").transform.position = new Vector3(9f,9f,93f);
			if( GameObject.Find("sparks"))
			{
				GameObject.Find ("sparks").transform.position = new Vector3(9f,9f,93f);
			}

		}
		if (ReachPoint.number == 2) {
						light.transform.position = new Vector3(11f,8.4f,101.6f);
						GameObject.Find ("Particles").transform.position = new Vector3(11f,9f,101.6f);
			if( GameObject.Find("sparks"))
			{
				GameObject.Find ("sparks").transform.position = new Vector3(11f,9f,101.6f);
			}
			
		}
		if (ReachPoint.number == 3) {
						light.transform.position = new Vector3(23f,8.4f,64f);
						GameObject.Find ("Particles").transform.position = new Vector3(23f,9f,64f);
			if( GameObject.Find("sparks"))
			{
				GameObject.Find ("sparks").transform.position = new Vector3(23f,9f,64f);
			}
			
		}
		if (ReachPoint.number == 4) {
						light.transform.position = new Vector3(26.5f,8.4f,70.5f);
						GameObject.Find ("Particles").transform.position = new Vector3(26.5f,9f,70.5f);
			if( GameObject.Find("sparks"))
			{
				GameObject.Find ("sparks").transform.position = new Vector3(26.5f,9f,70.5f);
			}
			
		}
		if (ReachPoint.number == 5) {
						light.transform.position = new Vector3(10.5f,8.4f,129f);
						GameObject.Find ("Particles").transform.position = new Vector3(10.5f,9f,129f);
			if( GameObject.Find("sparks"))
			{
				GameObject.Find ("sparks").transform.position = new Vector3(10.5f,9f,129f);
			}
			
		}
		if (ReachPoint.number == 6) {
						light.transform.position = new Vector3(-4.25f,8.4f,129f);
						GameObject.Find ("Particles").transform.position = new Vector3(-4.25f,9f,129f);
			if( GameObject.Find("sparks"))
			{
				GameObject.Find ("sparks").transform.position = new Vector3(-4.25f,9f,129f);
			}
			
		}
		if (ReachPoint.number == 7) {
						light.transform.position = new Vector3(-18.2f,8.4f,149f);
						GameObject.Find ("Particles").transform.position = new Vector3(-18.2f,9f,149f);
			if( GameObject.Find("sparks"))
			{
				GameObject.Find ("sparks").transform.position = new Vector3(-18.2f,9f,149f);
			}
			
		}
		if (ReachPoint.number == 8) {
						light.transform.position = new Vector3(-29f,8.4f,149f);
						GameObject.Find ("Particles").transform.position = new Vector3(-29f,9f,149f);
			if( GameObject.Find("sparks"))
			{
				GameObject.Find ("sparks").transform.position = new Vector3(-29f,9f,149f);
			}
			
		}
		if (ReachPoint.number == 9) {
						light.transform.position = new Vector3(-40f,8.4f,150f);
						GameObject.Find ("Particles").transform.position = new Vector3(-40f,9f,150f);
			if( GameObject.Find("sparks"))
			{
				GameObject.Find ("sparks").transform.position = new Vector3(-40f,9f,150f);
			}
			
		}
		if (ReachPoint.number == 10) {
						light.transform.position = new Vector3(-40f,8.4f,153f);
						GameObject.Find ("Particles").transform.position = new Vector3(-40f,9f,153f);
			if( GameObject.Find("sparks"))
			{
				GameObject.Find ("sparks").transform.position = new Vector3(-40f,9f,153f);
			}
			
		}
		if (ReachPoint.number == 11) {
						light.transform.position = new Vector3(-22.5f,8.4f,153f);
						GameObject.Find ("Particles").transform.position = new Vector3(-22.5f,9f,153f);
			if( GameObject.Find("sparks"))
			{
				GameObject.Find ("sparks").transform.position = new Vector3(-22.5f,9f,153f);
			}
			
		}
		if (ReachPoint.number == 12) {
						light.transform.position = new Vector3(-33f,8.4f,125.5f);
						GameObject.Find ("Particles").transform.position = new Vector3(-33f,9f,125.5f);
			if( GameObject.Find("sparks"))
			{
				GameObject.Find ("sparks").transform.position = new Vector3(-33f,9f,125.5f);
			}
			
		}
		if (ReachPoint.number == 13) {
						light.transform.position = new Vector3(-25f,8.4f,101.5f);
						GameObject.Find ("Particles").transform.position = new Vector3(-25f,9f,101.5f);
			if( GameObject.Find("sparks"))
			{
				GameObject.Find ("sparks").transform.position = new Vector3(-25f,9f,101.5f);
			}
			
		}
		if (ReachPoint.number == 14) {
						light.transform.position = new Vector3(-37f,8.4f,74.25f);
						GameObject.Find ("Particles").transform.position = new Vector3(-37f,9f,74.25f);
			if( GameObject.Find("sparks"))
			{
				GameObject.Find ("sparks").transform.position = new Vector3(-37f,9f,74.25f);
			}
			
		}
		if (ReachPoint.number == 15) {
						light.transform.position = new Vector3(-31.5f,8.4f,92.5f);
						GameObject.Find ("Particles").transform.position = new Vector3(-31.5f,9f,92.5f);
			if( GameObject.Find("sparks"))
			{
				GameObject.Find ("sparks").transform.position = new Vector3(-31.5f,9f,92.5f);
			}
			
		}
		if (ReachPoint.number == 16) {
						light.transform.position = new Vector3(-15f,8.4f,92.5f);
						GameObject.Find ("Particles").transform.position = new Vector3(-15f,9f,92.5f);
			if( GameObject.Find("sparks"))
			{
				GameObject.Find ("sparks").transform.position = new Vector3(-15f,9f,92.5f);
			}
			
		}
		if (ReachPoint.number == 17) {
						light.transform.position = new Vector3(16.8f,8.4f,89f);
						GameObject.Find ("Particles").transform.position = new Vector3(16.8f,9f,89f);
			if( GameObject.Find("sparks"))
			{
				GameObject.Find ("sparks").transform.position = new Vector3(16.8f,9f,89f);
			}
			
		}
		if (ReachPoint.number == 18) {
						light.transform.position = new Vector3(-4.3f,8.4f,89f);
						GameObject.Find ("Particles").transform.position = new Vector3(-4.3f,9f,89f);
			if( GameObject.Find("sparks"))
			{
				GameObject.Find ("sparks").transform.position = new Vector3(-4.3f,9f,89f);
			}
			
		}
		if (ReachPoint.number == 19) {
						light.transform.position = new Vector3(11f,8.4f,116f);
						GameObject.Find ("Particles").transform.position = new Vector3(11f,9f,116f);
			if( GameObject.Find("sparks"))
			{
				GameObject.Find ("sparks").transform.position = new Vector3(11f,9f,116f);
			}
			
		}
		// stair is a one-shot request. It is cleared first, then this object tweens linearly,
		// after a 1 s delay, to the target for the current point at y 7.1, and on arrival iTween
		// calls placeCamera on this GameObject. Numbers 8 and 15 have no case, so for them the
		// flag is consumed with no movement.
		if (timer.stair) 
		{
						timer.stair = false;
						if (ReachPoint.number == 0) {
								// Targets sit near the light's x and z but not on them; point 0's
								// light is at (-30, 53) and its target at (-30, 51.98).
								iTween.MoveTo (this.gameObject, iTween.Hash ("delay", 1f, "x", -30f, "y", 7.1f, "z", 51.98f, "easetype", iTween.EaseType.linear, "oncomplete", "placeCamera"
														,"oncompletetarget", gameObject));
						}
						if (ReachPoint.number == 1) {
								iTween.MoveTo (this.gameObject, iTween.Hash	("delay", 1f, "x", 009.1f, "y", 7.1f, "z", 094.5f, "easetype", iTween.EaseType.linear, "oncomplete", "placeCamera"
																,"oncompletetarget",gameObject));
						}
						if (ReachPoint.number == 2) {
								iTween.MoveTo (this.gameObject, iTween.Hash ("delay", 1f, "x", 009.29f, "y", 7.1f, "z", 101.6f, "easetype", iTween.EaseType.linear, "oncomplete", "placeCamera"
																,"oncompletetarget",gameObject));
						}
						if (ReachPoint.number == 3) {
								iTween.MoveTo (this.gameObject, iTween.Hash ("delay", 1f, "x", 21.67f, "y", 7.1f, "z", 064.03f, "easetype", iTween.EaseType.linear, "oncomplete", "placeCamera"
																,"oncompletetarget",gameObject));
						}
						if (ReachPoint.number == 4) {
								iTween.MoveTo (this.gameObject, iTween.Hash ("delay", 1f, "x", 28.26f, "y", 7.1f, "z", 070.46f, "easetype", iTween.EaseType.linear, "oncomplete", "placeCamera"
																,"oncompletetarget",gameObject));
						}
						if (ReachPoint.number == 5) {
								iTween.MoveTo (this.gameObject, iTween.Hash ("delay", 1f, "x", 10.35f, "y", 7.1f, "z", 130.68f, "easetype", iTween.EaseType.linear, "oncomplete", "placeCamera"
																,"oncompletetarget",gameObject));
						}
						if (ReachPoint.number == 6) {
								iTween.MoveTo (this.gameObject, iTween.Hash ("delay", 1f, "x", -004.48f, "y", 7.1f, "z", 130.75f, "easetype", iTween.EaseType.linear, "oncomplete", "placeCamera"
																,"oncompletetarget",gameObject));
						}
						if (ReachPoint.number == 7) {
								iTween.MoveTo (this.gameObject, iTween.Hash ("delay", 1f, "x", -18.23f, "y", 7.1f, "z", 147.21f, "easetype", iTween.EaseType.linear, "oncomplete", "placeCamera"
																,"oncompletetarget",gameObject));
						}
						if (ReachPoint.number == 9) {
								iTween.MoveTo (this.gameObject, iTween.Hash ("delay", 1f, "x", -40.22f, "y", 7.1f, "z", 147.61f, "easetype", iTween.EaseType.linear, "oncomplete", "placeCamera"
																,"oncompletetarget",gameObject));
						}
						if (ReachPoint.number == 10) {
								iTween.MoveTo (this.gameObject, iTween.Hash ("delay", 1f, "x", -40.2f, "y", 7.1f, "z", 154.98f, "easetype", iTween.EaseType.linear, "oncomplete", "placeCamera"
																,"oncompletetarget",gameObject));
						}
						if (ReachPoint.number == 11) {
								iTween.MoveTo (this.gameObject, iTween.Hash ("delay", 1f, "x", -22.38f, "y", 7.1f, "z", 154.56f, "easetype", iTween.EaseType.linear, "oncomplete", "placeCamera"
																,"oncompletetarget",gameObject));
						}
						if (ReachPoint.number == 12) {
								iTween.MoveTo (this.gameObject, iTween.Hash ("delay", 1f, "x", -33.06f, "y", 7.1f, "z", 123.78f, "easetype", iTween.EaseType.linear, "oncomplete", "placeCamera"
																,"oncompletetarget",gameObject));
						}
						if (ReachPoint.number == 13) {
								iTween.MoveTo (this.gameObject, iTween.Hash ("delay", 1f, "x", -26.36f, "y", 7.1f, "z", 101.36f, "easetype", iTween.EaseType.linear, "oncomplete", "placeCamera"
																,"oncompletetarget",gameObject));
						}
						if (ReachPoint.number == 14) {
								iTween.MoveTo (this.gameObject, iTween.Hash ("delay", 1f, "x", -38.71f, "y", 7.1f, "z", 074.25f, "easetype", iTween.EaseType.linear, "oncomplete", "placeCamera"
																,"oncompletetarget",gameObject));
						}
			 
						if (ReachPoint.number == 16) {
								iTween.MoveTo (this.gameObject, iTween.Hash ("delay", 1f, "x", -14.6f, "y", 7.1f, "z", 94.51f, "easetype", iTween.EaseType.linear, "oncomplete", "placeCamera"
																,"oncompletetarget",gameObject));
						}
						if (ReachPoint.number == 17) {
								iTween.MoveTo (this.gameObject, iTween.Hash ("delay", 1f, "x", 16.68f, "y", 7.1f, "z", 87.05f, "easetype", iTween.EaseType.linear, "oncomplete", "placeCamera"
																,"oncompletetarget",gameObject));
						}
						if (ReachPoint.number == 18) {
								iTween.MoveTo (this.gameObject, iTween.Hash ("delay", 1f, "x", -4.26f, "y", 7.1f, "z", 87.4f, "easetype", iTween.EaseType.linear, "oncomplete", "placeCamera"
																,"oncompletetarget",gameObject));
						}
						if (ReachPoint.number == 19) {
								iTween.MoveTo (this.gameObject, iTween.Hash ("delay", 1f, "x", 9.36f, "y", 7.1f, "z", 115.96f, "easetype", iTween.EaseType.linear, "oncomplete", "placeCamera"
																,"oncompletetarget",gameObject));
						}
						
				} 
		// tool starts one wait sequence and is cleared in the same frame. Raising it again before
		// an earlier sequence ends runs a second sequence in parallel.
		if (timer.tool) {
			StartCoroutine(wait());
			timer.tool=false;
		}

	}
	/// <summary>
	/// Timed tool use lasting 10 s in total. After 1 s the handnomi animator bool turns on. Seven
	/// seconds later the light is activated, the switchon sound and the Particles system play, and
	/// handnomi turns off. Two seconds after that the mission is flagged complete, unless this is
	/// the Tutorial scene or timer.gameover is set; gameover is checked only at this last step.
	/// </summary>
	IEnumerator wait()
	{	
		yield return new WaitForSeconds(1f);
		 anim.SetBool("handnomi",true);
		yield return new WaitForSeconds(7f);
		light.SetActive(true);
		GameObject.Find ("switchon").GetComponent<AudioSource>().Play();
		GameObject.Find ("Particles").GetComponent<ParticleSystem>().Play();
		anim.SetBool("handnomi",false);
				yield return new WaitForSeconds(2f);
				if(Application.loadedLevelName!="Tutorial" && !timer.gameover)
				{
					timer.missioncomplete=true;
					if(!once)
					{
						// Plays this object's own AudioSource. Repeat sequences set
						// missioncomplete again, but once stops them from replaying the sound.
						transform.GetComponent<AudioSource>().Play();
						once = true;
					}
				}
	}
	/// <summary>
	/// iTween calls this when the stair tween finishes. It sets the Camera object's position
	/// relative to its parent to (0, -7, -13) and tilts it -30° about x. The lookup needs an active
	/// object named Camera.
	/// </summary>
	void placeCamera()
	{
	
		if(GameObject.Find ("Camera").activeInHierarchy)
		{
			GameObject.Find ("Camera").transform.localPosition = new Vector3(0,-7f,-13f);
			GameObject.Find ("Camera").transform.localRotation = Quaternion.Euler(-30,0,0);
			
		}
	}
}
