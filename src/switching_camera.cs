/*
 * Hides the gameplay objects at start and reveals them in phone(). phone() also hides the phone,
 * disables its button and sets Tutoria.phonetaped and the static tapped flag that failure_text
 * watches. Back reloads the scene at build index 0.
 */
using UnityEngine;

public class switching_camera : MonoBehaviour {
    
	public GameObject character;
	public GameObject joystick;
	public GameObject colliders;
	public GameObject map;
	public GameObject minicam;
	public GameObject sphere;
    public static bool tapped;
	// Use this for initialization
	void Start () {
	      character.SetActive(false);
	joystick.SetActive(false);
	colliders.SetActive(false);
	map.SetActive(false);
	minicam.SetActive(false);
	sphere.SetActive(false);
	// Enlarges the phone's box collider to 3 units on each side, which widens the area that
	// registers a hit.
	GameObject.Find("Silly_Phone").GetComponent<BoxCollider>().size=new Vector3(3,3,3);
	tapped=false;		
	}
	void phone()
	{
	character.SetActive(true);
	joystick.SetActive(true);
	colliders.SetActive(true);
	map.SetActive(true);
	minicam.SetActive(true);
	sphere.SetActive(true);
	gameObject.SetActive(false);
    GameObject.Find("Phone.2").GetComponent<tk2dButton>().enabled=false;
    GameObject.Find("Silly_Phone").SetActive(false);
    Tutoria.phonetaped=true;
	tapped=true;
	}
	void Back()
	{
	  Application.LoadLevel (0);
	}
}
