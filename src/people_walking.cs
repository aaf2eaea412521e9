/*
 * Walks a pedestrian back and forth between point1 and point2 while timer.gameover and the static
 * death flag are false. Each frame it eases its rotation toward the current point and steps along
 * its forward direction at moveSpeed, switching target once within 2 units.
 */
using UnityEngine;

public class people_walking : MonoBehaviour {
   
    public Transform point1;
    public Transform point2;
	public Transform point3;
    public Transform point4;
   
    /// <summary>
    /// Holds the current target point; the blocks test it in order, so a switch from 1 to 2 lets
    /// the point2 block steer in the same frame.
    /// </summary>
    private int number = 1;
	 private float distance;
   public float moveSpeed = 3;
   public float rotationSpeed = 3;

 private Animator anim;
 /// <summary>
 /// Static, so it is shared by all walkers and separate from car_movement.death; Start clears it.
 /// </summary>
 public static bool death;
	// Use this for initialization
	void Start () {
	    number=1;
	    distance=0;

  death=false;
	}
	
	// Update is called once per frame
	void Update () {

        if((!timer.gameover)&&(!death))
        {
		if ( number == 1 ) {
            distance = (transform.position - point1.position).magnitude;
            
            if(distance > 2.0f) {
            Vector3 pos = (point1.position - transform.position);
            transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (pos), rotationSpeed * Time.deltaTime);
            // With moveSpeed 3 at 60 fps the walker advances 0.05 units a frame. It moves along
            // its current forward rather than toward the point, so it curves in as the Slerp turns
            // it.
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
				number=1;

            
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
}
