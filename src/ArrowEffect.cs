using UnityEngine;

public class ArrowEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Scale x moves back and forth toward 0.98 forever, giving a slow pulse.
		iTween.ScaleTo(this.gameObject,iTween.Hash("x",0.98,"loopType",iTween.LoopType.pingPong,"speed",0.1f,"easeType",iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
