using UnityEngine;

/// <summary>
/// Idle wobble: once enabled, the object sways a few degrees to and fro for good.
/// </summary>
public class SlimyEffect : MonoBehaviour
{
	void OnEnable()
	{
		iTween.RotateTo(gameObject, iTween.Hash("z", 5f, "islocal", true, "time", 0.7f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
}
