// Small working replacement for 2D Toolkit's tk2dButton (not to be had here): while enabled, a
// press and a release on its object's collider send its messages to its target object.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	/// <summary>Sent on a click: a press and a release over this button.</summary>
	public string messageName;
	/// <summary>Passed with messageName when set, for the methods that take one.</summary>
	public int? argument;
	public string pressedMessageName;
	public string releasedMessageName;

	void OnMouseDown()
	{
		if (pressedMessageName != null) targetObject.SendMessage(pressedMessageName);
	}

	void OnMouseUp()
	{
		if (releasedMessageName != null) targetObject.SendMessage(releasedMessageName);
		if (messageName == null || Engine.HitTest(Input.mousePosition) != gameObject) return;
		if (argument is int value) targetObject.SendMessage(messageName, value);
		else targetObject.SendMessage(messageName);
	}
}
