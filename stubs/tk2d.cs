// Stand-ins for two components of 2D Toolkit, a Unity sprite asset: a sprite with a colour, and a button that,
// tapped while enabled, sends its message to its target object.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color { get; set; } = new Color(1, 1, 1, 1);
}

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";

	void OnMouseDown()
	{
		if (enabled && targetObject) targetObject.SendMessage(messageName);
	}
}
