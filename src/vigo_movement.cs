/*
 * On Start, tweens the object linearly from where it stands to a fixed world point at y 0.3,
 * chosen by its name: Vpoint, or Vpoint1 to Vpoint19. Any other name leaves the object still. The
 * tween runs once and sets no time or speed, so iTween's default duration applies. Update is
 * empty.
 */
using UnityEngine;

public class vigo_movement : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Name comparisons are exact and case-sensitive, and since the names differ, at most one
		// branch runs. Vpoint goes to (-33, 0.3, 57).
		if (transform.name == "Vpoint")
		{
			// Only x, y and z are given, so rotation and scale are untouched.
			iTween.MoveTo(this.gameObject,iTween.Hash("x",-33f,"y",0.3f,"z",57f,"easetype",iTween.EaseType.linear));
		}
		// Vpoint1 to Vpoint4 each get their own target; e.g. Vpoint3 moves to (27, 0.3, 61).
		if (transform.name == "Vpoint1")
		{
			iTween.MoveTo(this.gameObject,iTween.Hash("x",6f,"y",0.3f,"z",90f,"easetype",iTween.EaseType.linear));
		}
		if (transform.name == "Vpoint2")
		{
			iTween.MoveTo(this.gameObject,iTween.Hash("x",14.5f,"y",0.3f,"z",99f,"easetype",iTween.EaseType.linear));
		}
		if (transform.name == "Vpoint3")
		{
			iTween.MoveTo(this.gameObject,iTween.Hash("x",27f,"y",0.3f,"z",61f,"easetype",iTween.EaseType.linear));
		}
		if (transform.name == "Vpoint4")
		{
			iTween.MoveTo(this.gameObject,iTween.Hash("x",23f,"y",0.3f,"z",72f,"easetype",iTween.EaseType.linear));
		}
		// Vpoint5 through Vpoint19 all share the target (-33, 0.3, 54), three units along z from
		// Vpoint's target. Giving one of them a different destination means editing only that
		// branch.
		if (transform.name == "Vpoint5")
		{
			iTween.MoveTo(this.gameObject,iTween.Hash("x",-33f,"y",0.3f,"z",54f,"easetype",iTween.EaseType.linear));
		}
		if (transform.name == "Vpoint6")
		{
			iTween.MoveTo(this.gameObject,iTween.Hash("x",-33f,"y",0.3f,"z",54f,"easetype",iTween.EaseType.linear));
		}
		if (transform.name == "Vpoint7")
		{
			iTween.MoveTo(this.gameObject,iTween.Hash("x",-33f,"y",0.3f,"z",54f,"easetype",iTween.EaseType.linear));
		}
		if (transform.name == "Vpoint8")
		{
			iTween.MoveTo(this.gameObject,iTween.Hash("x",-33f,"y",0.3f,"z",54f,"easetype",iTween.EaseType.linear));
		}
		if (transform.name == "Vpoint9")
		{
			iTween.MoveTo(this.gameObject,iTween.Hash("x",-33f,"y",0.3f,"z",54f,"easetype",iTween.EaseType.linear));
		}
		if (transform.name == "Vpoint10")
		{
			iTween.MoveTo(this.gameObject,iTween.Hash("x",-33f,"y",0.3f,"z",54f,"easetype",iTween.EaseType.linear));
		}
		if (transform.name == "Vpoint11")
		{
			iTween.MoveTo(this.gameObject,iTween.Hash("x",-33f,"y",0.3f,"z",54f,"easetype",iTween.EaseType.linear));
		}
		if (transform.name == "Vpoint12")
		{
			iTween.MoveTo(this.gameObject,iTween.Hash("x",-33f,"y",0.3f,"z",54f,"easetype",iTween.EaseType.linear));
		}
		if (transform.name == "Vpoint13")
		{
			iTween.MoveTo(this.gameObject,iTween.Hash("x",-33f,"y",0.3f,"z",54f,"easetype",iTween.EaseType.linear));
		}
		if (transform.name == "Vpoint14")
		{
			iTween.MoveTo(this.gameObject,iTween.Hash("x",-33f,"y",0.3f,"z",54f,"easetype",iTween.EaseType.linear));
		}
		if (transform.name == "Vpoint15")
		{
			iTween.MoveTo(this.gameObject,iTween.Hash("x",-33f,"y",0.3f,"z",54f,"easetype",iTween.EaseType.linear));
		}
		if (transform.name == "Vpoint16")
		{
			iTween.MoveTo(this.gameObject,iTween.Hash("x",-33f,"y",0.3f,"z",54f,"easetype",iTween.EaseType.linear));
		}
		if (transform.name == "Vpoint17")
		{
			iTween.MoveTo(this.gameObject,iTween.Hash("x",-33f,"y",0.3f,"z",54f,"easetype",iTween.EaseType.linear));
		}
		if (transform.name == "Vpoint18")
		{
			iTween.MoveTo(this.gameObject,iTween.Hash("x",-33f,"y",0.3f,"z",54f,"easetype",iTween.EaseType.linear));
		}
		// Vpoint19 is the last named case, so any further point name would need a branch of its
		// own.
		if (transform.name == "Vpoint19")
		{
			iTween.MoveTo(this.gameObject,iTween.Hash("x",-33f,"y",0.3f,"z",54f,"easetype",iTween.EaseType.linear));
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
