/*
 * While this component is enabled, Ind is shown: for type 1 it tweens from InitialPos to FinalPos,
 * and for type 2 it is placed at FinalPos with its Animator running. Disabling removes any tween,
 * hides Ind and stops its Animator.
 */
using UnityEngine;

public class IndicatorScr : MonoBehaviour 
{
	public enum looptype {loop, pingPong, none};
	public GameObject Ind;
	public Vector3 InitialPos;
	public Vector3 FinalPos;
	public looptype LoopType;
	public bool islocal;
	public int type;

	void Start () 
	{
	
	}

	void OnEnable()
	{
		if (type == 1) {
			Ind.transform.localPosition = InitialPos;
			Ind.SetActive (true);
			// The enum value's name is passed as the iTween loop type string.
			iTween.MoveTo (Ind, iTween.Hash ("position", FinalPos, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", ("" + LoopType)));
		} else if (type == 2) {
			Ind.transform.localPosition = FinalPos;
			Ind.SetActive (true);
			Ind.GetComponent<Animator> ().enabled = true;
		}
	}

	void OnDisable()
	{
		if (Ind.GetComponent<iTween> ()) 
		{
			Destroy (Ind.GetComponent<iTween> ());
		}
		Ind.SetActive (false);
		Ind.GetComponent<Animator> ().enabled = false;
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
