using UnityEngine;

public class ButtonEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {	
		// The button starts tilted +5 degrees and then swings between +5 and -5 degrees, turning
		// 45 degrees per second.
		gameObject.transform.Rotate(new Vector3(0,0,5f));
		iTween.RotateTo(this.gameObject,iTween.Hash("z",-5f,"loopType",iTween.LoopType.pingPong,"speed",45f,"easeType",iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
