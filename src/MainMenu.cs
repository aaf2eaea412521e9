/*
 * Main menu button handlers that start play, open store pages, switch between two store panels,
 * sell items and run a rewarded video ad. All state is shared through PlayerPrefs: "Level" decides
 * the first scene, and "Reward" is the balance that purchases spend and finished ads refill.
 * Panels are shown by moving them to local (0,0) and hidden by moving them to y 525. Unlock icons
 * and popups are hidden by scaling them to zero instead. Every purchase compares "Reward" with a
 * fixed price. On success it subtracts the price, sets the item's flag to 1 and hides its lock;
 * otherwise it shows "notenoughcash", which wait hides two seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class MainMenu : MonoBehaviour {
    private void Start()
    {

    }
	// Update is called once per frame
	private void Update ()
    {



        // GetInt returns 0 for a key that was never saved, so a fresh install logs 0 every frame.
        Debug.Log(PlayerPrefs.GetInt("Reward"));
	}


    public void Play()
    {

        // A missing "Level" key reads as 0, so the first call loads Tutorial and saves Level 1,
        // and later calls load GamePlay. The rest of this method still runs after either load
        // call.
        if (PlayerPrefs.GetInt("Level")==0)
	    { 
		    Application.LoadLevel ("Tutorial");
		    PlayerPrefs.SetInt("Level",1);
	    }
		else
		{
			Application.LoadLevel ("GamePlay");
		}

        // This reads the key only at the moment the button handler runs, not every frame.
        if (Input.GetKey("escape"))
        {

            Application.Quit();
        }
        
        // Keeps the screen on during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

	}
	public void More()
	{

		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void Rate()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.power.lineman.simulator");
	}
	public void Tutorial()
	{
		Application.LoadLevel ("Tutorial");
	}






	public void store()
	{
		// Moving the first store panel to the origin puts it on screen.
		GameObject.Find ("store").GetComponent<RectTransform> ().localPosition = new Vector2 (0, 0);
	}
	public void cross()
	{
		// Both store panels go back to y 525, so this closes whichever of the two is showing.
		GameObject.Find ("store").GetComponent<RectTransform> ().localPosition = new Vector2 (0, 525);
		GameObject.Find ("store1").GetComponent<RectTransform> ().localPosition = new Vector2 (0, 525);

	}
	public void Hat()
	{
		// Example: a balance of 100 passes the check at 60, drops to 40, and Hat is saved as
		// owned.
		if (PlayerPrefs.GetInt ("Reward") >= 60) {
			PlayerPrefs.SetInt ("Reward", PlayerPrefs.GetInt ("Reward") - 60);
			PlayerPrefs.SetInt ("Hat", 1);
			GameObject.Find ("lock").GetComponent<RectTransform> ().localScale = new Vector2 (0, 0);
		}
		else
			{
			GameObject.Find("notenoughcash").GetComponent<RectTransform>().localPosition = new Vector2(0,0);
			StartCoroutine(wait());
			}
	}
	public void Hammer()
	{
		
			
		if (PlayerPrefs.GetInt ("Reward") >= 75) {
			PlayerPrefs.SetInt ("Reward", PlayerPrefs.GetInt ("Reward") - 75);
			// Buying Hammer also sets Hospital and clears Wrench and Driver. Wrench and Driver
			// clear the other two in the same way, so the last of the three bought is the only one
			// left at 1.
			PlayerPrefs.SetInt ("Hospital", 1);
			PlayerPrefs.SetInt ("Hammer", 1);
			GameObject.Find ("lock 1").GetComponent<RectTransform> ().localScale = new Vector2 (0, 0);
			PlayerPrefs.SetInt ("Wrench", 0);
			PlayerPrefs.SetInt ("Driver", 0);
			}
		else
			{
			GameObject.Find("notenoughcash").GetComponent<RectTransform>().localPosition = new Vector2(0,0);
			StartCoroutine(wait());
			}
		
	}
	public void Wrench()
	{
		
		if (PlayerPrefs.GetInt ("Reward") >= 80) {
			PlayerPrefs.SetInt ("Reward", PlayerPrefs.GetInt ("Reward") - 80);
			PlayerPrefs.SetInt ("Wrench", 1);
			GameObject.Find ("lock 2").GetComponent<RectTransform> ().localScale = new Vector2 (0, 0);
			PlayerPrefs.SetInt ("Hammer", 0);
			PlayerPrefs.SetInt ("Driver", 0);
			}
		else
			{
			GameObject.Find("notenoughcash").GetComponent<RectTransform>().localPosition = new Vector2(0,0);
			StartCoroutine(wait());
			}
	}
	public void Driver()
	
	{
		
		if (PlayerPrefs.GetInt ("Reward") >= 100) {
			PlayerPrefs.SetInt ("Reward", PlayerPrefs.GetInt ("Reward") - 100);
			PlayerPrefs.SetInt ("Driver", 1);
			GameObject.Find ("lock 3").GetComponent<RectTransform> ().localScale = new Vector2 (0, 0);
			PlayerPrefs.SetInt ("Hammer", 0);
			PlayerPrefs.SetInt ("Wrench", 0);
			}
		else
			{
			GameObject.Find("notenoughcash").GetComponent<RectTransform>().localPosition = new Vector2(0,0);
			StartCoroutine(wait());
			}
	}
	public void Gloves()
	{
		
		// Gloves and Jacket set only their own flag and leave the other item flags unchanged.
		if (PlayerPrefs.GetInt ("Reward") >= 120) {
			PlayerPrefs.SetInt ("Reward", PlayerPrefs.GetInt ("Reward") - 120);
			PlayerPrefs.SetInt ("Gloves", 1);
			GameObject.Find ("lock 4").GetComponent<RectTransform> ().localScale = new Vector2 (0, 0);
			}
		else
			{
			GameObject.Find("notenoughcash").GetComponent<RectTransform>().localPosition = new Vector2(0,0);
			StartCoroutine(wait());
			}
		

	}
	public void Jacket()
	{
		
		if (PlayerPrefs.GetInt ("Reward") >= 150) {
			PlayerPrefs.SetInt ("Reward", PlayerPrefs.GetInt ("Reward") - 150);
			PlayerPrefs.SetInt ("Jacket", 1);
			GameObject.Find ("lock 5").GetComponent<RectTransform> ().localScale = new Vector2 (0, 0);
			}
		else
			{
			GameObject.Find("notenoughcash").GetComponent<RectTransform>().localPosition = new Vector2(0,0);
			StartCoroutine(wait());
			}
	}
	/// <summary>
	/// Each failed purchase starts its own two-second timer. After several quick failures, the
	/// first timer to finish hides the message.
	/// </summary>
	IEnumerator wait()
	{
		yield return new WaitForSeconds (2);
		GameObject.Find("notenoughcash").GetComponent<RectTransform>().localPosition = new Vector2(0,525);
	}


	public void ShowAd()
	{
		 Debug.Log ("afsadfs");
		// The callback is set before Show so the ad result reaches AdCallbackhanler.
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackhanler;

		if (Advertisement.IsReady())
		{ 
			Debug.Log ("yahan");
			Advertisement.Show("rewardedVideoZone",options);
		}
		else
		{
			Debug.Log ("yahan");
			// Find returns null when no such object exists in the scene, so the popup is skipped
			// rather than throwing.
			if (GameObject.Find("failvideo"))
			{
				GameObject.Find("failvideo").GetComponent<RectTransform>().localScale=new Vector2(1,1);
				StartCoroutine(hidePopup(GameObject.Find("failvideo")));
			}
		}

	}
	/// <summary>
	/// Only a Finished result grants the reward, and Skipped or Failed results leave the balance
	/// unchanged. Example: 35 becomes 55.
	/// </summary>
	void AdCallbackhanler(ShowResult result)
	{
		if (result == ShowResult.Finished) {

			Debug.Log ("Ad Finished. Rewarding player...");
			PlayerPrefs.SetInt("Reward",PlayerPrefs.GetInt("Reward")+20);
			if (GameObject.Find("congo"))
			{
			GameObject.Find("congo").GetComponent<RectTransform>().localScale=new Vector2(1,1);
				StartCoroutine(hidePopup(GameObject.Find("congo")));
			}

		}
	}

	public void nextstore()
	{
		// Shows the second store panel and moves the first off screen; backstore does the reverse.
		GameObject.Find ("store1").GetComponent<RectTransform> ().localPosition = new Vector2 (0, 0);
		GameObject.Find ("store").GetComponent<RectTransform> ().localPosition = new Vector2 (0, 525);

	}

	public void backstore()
	{
		GameObject.Find ("store").GetComponent<RectTransform> ().localPosition = new Vector2 (0, 0);
		GameObject.Find ("store1").GetComponent<RectTransform> ().localPosition = new Vector2 (0, 525);
	}


	public void Voltmeter()
	{
		
		// The second store's items cost 175, 200, 225, 250, 250 and 300, checked in the same way
		// as the first store's.
		if (PlayerPrefs.GetInt ("Reward") >= 175) {
			PlayerPrefs.SetInt ("Reward", PlayerPrefs.GetInt ("Reward") - 175);
			PlayerPrefs.SetInt ("Voltmeter", 1);
			GameObject.Find ("lock").GetComponent<RectTransform> ().localScale = new Vector2 (0, 0);
		}
		else
			{
			GameObject.Find("notenoughcash").GetComponent<RectTransform>().localPosition = new Vector2(0,0);
			StartCoroutine(wait());
			}

	}
	public void Wire()
	{
		
		if (PlayerPrefs.GetInt ("Reward") >= 200) {
			PlayerPrefs.SetInt ("Reward", PlayerPrefs.GetInt ("Reward") - 200);
			PlayerPrefs.SetInt ("Wire", 1);
			GameObject.Find ("lock1").GetComponent<RectTransform> ().localScale = new Vector2 (0, 0);
			}
		else
			{
			GameObject.Find("notenoughcash").GetComponent<RectTransform>().localPosition = new Vector2(0,0);
			StartCoroutine(wait());
			}

	}
	public void Belt()
	{
		
		if (PlayerPrefs.GetInt ("Reward") >= 225) {
			PlayerPrefs.SetInt ("Reward", PlayerPrefs.GetInt ("Reward") - 225);
			PlayerPrefs.SetInt ("Belt", 1);
			GameObject.Find ("lock2").GetComponent<RectTransform> ().localScale = new Vector2 (0, 0);
			}
		else
			{
			GameObject.Find("notenoughcash").GetComponent<RectTransform>().localPosition = new Vector2(0,0);
			StartCoroutine(wait());
			}

	}
	public void Drill()
	{
		
		if (PlayerPrefs.GetInt ("Reward") >= 250) {
			PlayerPrefs.SetInt ("Reward", PlayerPrefs.GetInt ("Reward") - 250);
			PlayerPrefs.SetInt ("Drill", 1);
			GameObject.Find ("lock3").GetComponent<RectTransform> ().localScale = new Vector2 (0, 0);
			}
		else
			{
			GameObject.Find("notenoughcash").GetComponent<RectTransform>().localPosition = new Vector2(0,0);
			StartCoroutine(wait());
			}

	}
	public void Huk()
	{
		
		if (PlayerPrefs.GetInt ("Reward") >= 250) {
			PlayerPrefs.SetInt ("Reward", PlayerPrefs.GetInt ("Reward") - 250);
			PlayerPrefs.SetInt ("Huk", 1);
			GameObject.Find ("lock4").GetComponent<RectTransform> ().localScale = new Vector2 (0, 0);
			}
		else
			{
			GameObject.Find("notenoughcash").GetComponent<RectTransform>().localPosition = new Vector2(0,0);
			StartCoroutine(wait());
			}

	}
	public void Rope()
	{
		
		if (PlayerPrefs.GetInt ("Reward") >= 300) {
			PlayerPrefs.SetInt ("Reward", PlayerPrefs.GetInt ("Reward") - 300);
			PlayerPrefs.SetInt ("Rope", 1);
			GameObject.Find ("lock5").GetComponent<RectTransform> ().localScale = new Vector2 (0, 0);
		}
		else
			{
			GameObject.Find("notenoughcash").GetComponent<RectTransform>().localPosition = new Vector2(0,0);
			StartCoroutine(wait());
			}

	}
	/// <summary>
	/// The object is passed in at start, so the same popup is scaled to zero four seconds later
	/// even if another Find result would differ by then.
	/// </summary>
	IEnumerator hidePopup(GameObject obj)
	{
		yield return new WaitForSeconds (4);
		Debug.Log (obj.name);
		obj.GetComponent<RectTransform>().localScale=new Vector2(0,0);
	}
}
