/*
 * Moves a tutorial through its steps by showing and hiding hint objects each frame from three
 * static flags set elsewhere: phone tap, then map tap, then point tap. Start clears all three.
 */
using UnityEngine;
using System.Collections;

public class Tutoria : MonoBehaviour {
    public GameObject phonetext;
    public GameObject maptext;
    public GameObject pointtext;
    public GameObject redzone;
    public static bool phonetaped;
    public static bool maptaped;
    public static bool pointtaped;

	// Use this for initialization
	void Start () {
	    phonetaped=false;
        maptaped=false;
        pointtaped=false;
	}
	
	// Update is called once per frame
	void Update () {
        // The checks run in order within one frame, so a later step overrides an earlier one: with
        // phonetaped and maptaped both true, the map hint ends hidden.
        if(phonetaped)
        {
            phonetext.SetActive(false);
            maptext.SetActive(true);
            GameObject.Find("hand").transform.localScale=new Vector3(0,0,0);
        }

        if(maptaped)
        {
            phonetext.SetActive(false);
            maptext.SetActive(false);
            pointtext.SetActive(true);
            redzone.SetActive(true);
        }

        if(pointtaped)
        {
            phonetext.SetActive(false);
            maptext.SetActive(false);
            pointtext.SetActive(false);
            redzone.SetActive(false);
        }
	}
    private IEnumerator redWait()
    {
        yield return new WaitForSeconds(6f);
        redzone.SetActive(false);
        phonetext.SetActive(false);
        maptext.SetActive(false);


    }
}
