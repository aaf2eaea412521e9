/*
 * Drives a car around a loop of four waypoints and ends the game when it hits the player. Update
 * steers toward the current point and moves on to the next within 2 units, going from point4 back
 * to point1, but only while timer.gameover and the static death flag are false. A trigger hit from
 * a Player-tagged collider sets death, which halts every car, replaces the player with the enemies
 * prefab and sets timer.gameover after 2 s.
 */
using UnityEngine;
using System.Collections;

public class car_movement : MonoBehaviour {
   
    public Transform point1;
    public Transform point2;
	public Transform point3;
    public Transform point4;
     public Transform car;
	 public GameObject enemies;
    /// <summary>
    /// Index of the waypoint being driven to, 1 to 4.
    /// </summary>
    private int number = 1;
	 private float distance;
   public float moveSpeed = 3;
   public float rotationSpeed = 3;
	private AudioClip breaksound;
    private bool carsound;
 private Animator anim;
 public static bool death;
	// Use this for initialization
	void Start () {
	    number=1;
	    distance=0;
 carsound=false;
  death=false;
	}
	
	// Update is called once per frame
	void Update () {

        if((!timer.gameover)&&(!death))
        {
		// These are separate ifs, not else-ifs, so reaching a point lets the next block begin
		// steering toward the following point in the same frame.
		if ( number == 1 ) {
            distance = (transform.position - point1.position).magnitude;
            
            if(distance > 2.0f) {
            Vector3 pos = (point1.position - transform.position);
            // Rotation eases toward the point by rotationSpeed × deltaTime of the remaining angle
            // each frame (3 × 0.016 ≈ 0.05 at 60 fps). Movement follows the current forward, so
            // the car turns in an arc rather than heading straight for the point.
            transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (pos), rotationSpeed * Time.deltaTime);
            transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
				number=2;
            
            }
            }
         			if ( number == 2 ) {
            distance = (transform.position - point2.position).magnitude;
            
            if(distance > 2.0f) {
            Vector3 pos = (point2.position - transform.position);
            transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (pos), rotationSpeed * Time.deltaTime);
            transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
				number=3;

            
            }
            }
			if ( number == 3 ) {
            distance = (transform.position - point3.position).magnitude;
            
            if(distance > 2.0f) {
            Vector3 pos = (point3.position - transform.position);
            
            transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (pos), rotationSpeed * Time.deltaTime);
            transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
				number=4;
				
            
            }
            }
			if ( number == 4 ) {
            distance = (transform.position - point4.position).magnitude;
            
            if(distance > 2.0f) {
            Vector3 pos = (point4.position - transform.position);
            transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (pos), rotationSpeed * Time.deltaTime);
            transform.position += transform.forward * moveSpeed * Time.deltaTime;
            }
            else
            {
				number=1;
                 
            }
            }
            }
	}
	void OnTriggerEnter(Collider col)
  {
    if(col.transform.tag=="Player")
    {
		death=true;
	// The player object is found by name, and the enemies prefab is spawned at its position and
	// rotation before it is destroyed.
	Instantiate(enemies,GameObject.Find("Character-Platformer-01-Red").transform.position,GameObject.Find("Character-Platformer-01-Red").transform.rotation);
	Destroy(GameObject.Find("Character-Platformer-01-Red"));
    StartCoroutine(wait());
if(gameObject.GetComponent<AudioSource>())
    {
    gameObject.GetComponent<AudioSource>().Play();
    }
    


    
    }
  }
    private IEnumerator wait()
    {
        yield return new WaitForSeconds(2f);
        timer.gameover=true;
    }
}
