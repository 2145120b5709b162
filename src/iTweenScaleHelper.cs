using UnityEngine;

/// <summary>
/// Idle wobble: once enabled, the object squashes and stretches around its scale for good.
/// </summary>
public class iTweenScaleHelper : MonoBehaviour
{
	void OnEnable()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x", transform.localScale.x * 1.05f, "y", transform.localScale.y * 0.95f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
}
