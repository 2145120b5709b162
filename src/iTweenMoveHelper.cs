using UnityEngine;

/// <summary>
/// Slides its object in to its PositionScr target when it is enabled.
/// </summary>
public class iTweenMoveHelper : MonoBehaviour
{
	void OnEnable()
	{
		iTween.MoveTo(gameObject, iTween.Hash("position", GetComponent<PositionScr>().targetPosition, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeInOutBack));
	}
}
