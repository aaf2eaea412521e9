/*
 * Turns this object each frame toward target on the horizontal plane only, easing by three times
 * the frame time.
 */
using UnityEngine;

public class lookAt : MonoBehaviour {
    public Transform target;
    // Use this for initialization
    void Start()
    {

    }
    void Update()
    {
        Vector3 direction = target.position - transform.position;
        direction.y = 0;

        var rot = Quaternion.LookRotation(direction);
        transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * 3);
    }
}
