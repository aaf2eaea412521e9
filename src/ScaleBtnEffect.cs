using UnityEngine;

public class ScaleBtnEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Starts disabled on the stairs button; once CollisionDetection enables it, the button's scale
		// pulses toward 0.7 and back forever.
		iTween.ScaleTo(this.gameObject,iTween.Hash("x",0.7f,"y",0.7f,"loopType",iTween.LoopType.pingPong,"time",0.5f,"easeType",iTween.EaseType.linear));
	}
}
