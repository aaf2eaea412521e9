/*
 * Picks a failure message for the failuretext label at start, and hides this object once
 * switching_camera reports the phone tap.
 */
using UnityEngine;
using UnityEngine.UI;

public class failure_text : MonoBehaviour {
    int rand;
	// Use this for initialization
	void Start () {
        // With int arguments Random.Range excludes 5, so rand is 1 to 4. Values 2 and 3 both give
        // the store message, a 2 in 4 chance. The Hospital flag then overwrites whichever message
        // was picked.
        rand=Random.Range(1,5);
	if(rand==1)
        {
            GameObject.Find("failuretext").GetComponent<Text>().text="High Voltage lost in School.";
        }
        if(rand==2)
        {
            GameObject.Find("failuretext").GetComponent<Text>().text="Store is seeking electric assist.";
        }
        if(rand==3)
        {
            GameObject.Find("failuretext").GetComponent<Text>().text="Store is seeking electric assist.";
        }
        if(rand==4)
        {
            GameObject.Find("failuretext").GetComponent<Text>().text="House grid station has tripped.";
        }
        if(PlayerPrefs.GetInt("Hospital")==1)
        {
        GameObject.Find("failuretext").GetComponent<Text>().text="Fuse has damaged in Hospital.";
            }
    
	
	}
	
	// Update is called once per frame
	void Update () {

        if(switching_camera.tapped)
        {
       gameObject.SetActive(false);
        }
	}
}
