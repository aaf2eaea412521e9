/*
 * Bobs the object endlessly with a 0.5-second ping-pong tween: down 0.3 units in y, or, for the
 * object named "Button (4)", up 5 units from its RectTransform position.
 */
using UnityEngine;

public class DownArrowEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {	
		if(transform.name != "Button (4)")
		iTween.MoveTo(this.gameObject,iTween.Hash("y",gameObject.transform.position.y  - 0.3f,"easeType",iTween.EaseType.easeOutSine,"time",0.5f,"loopType",iTween.LoopType.pingPong));
		if(transform.name == "Button (4)")
		iTween.MoveTo(this.gameObject,iTween.Hash("y",gameObject.GetComponent<RectTransform>().position.y  + 5f,"easeType",iTween.EaseType.easeOutSine,"time",0.5f,"loopType",iTween.LoopType.pingPong));
	}
}
