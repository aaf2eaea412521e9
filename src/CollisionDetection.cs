/*
 * When an object tagged "Player" enters this trigger, the script hands the named character over
 * from player control to scripted animation. It poses the character, hides the sphere and this
 * trigger, and reveals the tutorial UI. The static touch flag it sets is what makes Update drive
 * the running animation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class CollisionDetection : MonoBehaviour {
    private Animator anim;
    /// <summary>
    /// Static, so one value is shared by every instance; each Start sets it back to false.
    /// </summary>
    public static bool touch;
    // Use this for initialization
    void Start()
    {
        touch = false;
        // Found by name, so this fails if the scene has no object with that exact name.
        anim = GameObject.Find("Character-Platformer-01-Red").GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame while touch holds, so the Run bool is set again each frame.
        if (touch)

        {
            anim.SetBool("Run",true);
        }

    }
    void OnTriggerEnter(Collider col)
    {
        if (col.transform.tag == "Player")
        {

            touch = true;
            GameObject.Find("Character-Platformer-01-Red").GetComponent<Controller3DExample>().enabled = false;
            GameObject.Find("Character-Platformer-01-Red").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("Character-Platformer-01-Red").GetComponent<Animator>().enabled = true;
            GameObject.Find("Character-Platformer-01-Red").transform.position = new Vector3(-30.07f, 1.35f, 54.13f);
            GameObject.Find("Character-Platformer-01-Red").transform.eulerAngles = new Vector3(0, 180, 0);
            GameObject.Find("Sphere").GetComponent<Animator>().enabled = false;
            GameObject.Find("Sphere").transform.localScale = new Vector3(0, 0, 0);
            anim.SetBool("handnomi", true);
            anim.SetBool("Idle", false);
            // Disabling and zero-scaling this trigger stops another player entry from repeating
            // the sequence.
            GetComponent<BoxCollider>().enabled = false;
            transform.localScale = new Vector3(0, 0, 0);
            Tutoria.pointtaped = true;
            // Each UI object is checked before use because it may be missing from the current
            // scene.
            if (GameObject.Find("stairsbutton"))
            {
                GameObject.Find("stairsbutton").GetComponent<ScaleBtnEffect>().enabled = true;

            }
            if (GameObject.Find("instructions"))
            {

                GameObject.Find("instructions").GetComponent<RectTransform>().localScale = new Vector2(1,1);
            }
            if (GameObject.Find("tips"))
            {

                GameObject.Find("tips").GetComponent<RectTransform>().localScale = new Vector2(0.35f, 0.3f);
            }

        }
        else
        {
            // Any collider not tagged "Player" clears the handnomi bool.
            anim.SetBool("handnomi", false);
        }
    }
    /// <summary>
    /// Waits five seconds and then reloads the current level; it only runs if started as a
    /// coroutine.
    /// </summary>
    IEnumerator waitReset()
    {
        yield return new WaitForSeconds(5);
        Application.LoadLevel(Application.loadedLevel);

    }
}
