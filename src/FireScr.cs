using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FireScr : MonoBehaviour 
{
	public GameObject Girllips;
	public GameObject boylips;
	public GameObject tex;

	/// <summary>
	/// Mouth sprites indexed by expression: GirlScared uses index 3 and pressEx uses 2 and 1, so at
	/// least four entries are required.
	/// </summary>
	public Sprite[] lipsSpr;
	/// <summary>
	/// ex1 is the extinguisher sprite shown at rest and restored after spraying; ex2 is shown while
	/// it sprays.
	/// </summary>
	public Sprite ex1;
	public Sprite ex2;

	void Start () 
	{
		// Started by name, so the string must match the coroutine's method name exactly.
		StartCoroutine ("GirlScared");
	
	}

	IEnumerator GirlScared()
	{
		// The girl moves in local space to her PositionScr target over 1 s, which the wait below
		// matches before her mouth changes.
		iTween.MoveTo (GameObject.Find ("Girl"), iTween.Hash ("position", GameObject.Find ("Girl").GetComponent<PositionScr> ().targetPosition, "time", 1f, "islocal", true, "easetype",iTween.EaseType.linear));
		MainScr.moveSounds();
		yield return new WaitForSeconds (1f);
		Girllips.GetComponent<SpriteRenderer> ().sprite = lipsSpr [3];
		Girllips.GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		// The extinguisher's collider stays off until the girl has arrived and reacted, 1.5 s
		// after Start. From then on it keeps pulsing between the given x and y scale.
		GameObject.Find ("FireExtinguisher").GetComponent<BoxCollider> ().enabled = true;
	
		iTween.ScaleTo (GameObject.Find ("FireExtinguisher"), iTween.Hash ("x", 0.8f, "y", 1.2f, "time", 0.5f, "easetype",iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}

	/// <summary>
	/// The sequence takes about 5.7 s in total: 0.2 s before spraying, 2 s until the fire stops,
	/// then 0.5 s steps to stop spraying, return the extinguisher, fire the task effect, slide in
	/// the text box and finally play voice line v0.
	/// </summary>
	IEnumerator pressEx()
	{
		// The Press button and its first child are switched off before the first wait.
		GameObject.Find ("Press").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("Press").transform.GetChild (0).gameObject.SetActive (false);
		Girllips.GetComponent<SpriteRenderer> ().sprite = lipsSpr [2];
		yield return new WaitForSeconds (0.2f);
		GameObject.Find ("FireExtinguisher").GetComponent<SpriteRenderer> ().sprite = ex2;
		GameObject.Find ("FireExtinguisher").transform.GetChild (0).gameObject.GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("FireExtinguisher").transform.GetChild (0).gameObject.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (2f);
		// The fire stops 2 s into spraying, and the spray runs 0.5 s longer before it is stopped
		// too.
		GameObject.Find ("FirePar").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("FirePar").GetComponent<AudioSource> ().Stop ();
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("FireExtinguisher").transform.GetChild (0).gameObject.GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("FireExtinguisher").transform.GetChild (0).gameObject.GetComponent<AudioSource>().Stop();
		GameObject.Find ("FireExtinguisher").GetComponent<SpriteRenderer> ().sprite = ex1;
		yield return new WaitForSeconds (0.5f);
		// The extinguisher springs back to its PositionScr initialPosition.
		iTween.MoveTo (GameObject.Find ("FireExtinguisher"), iTween.Hash ("position", GameObject.Find ("FireExtinguisher").GetComponent<PositionScr> ().initialPosition, "time", 0.5f, "islocal", true, "easetype",iTween.EaseType.spring));
		MainScr.moveSounds();
		Girllips.GetComponent<SpriteRenderer> ().sprite = lipsSpr [1];
		yield return new WaitForSeconds (1f);
		MainScr.TaskComplete();
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (GameObject.Find ("textbox"), iTween.Hash ("position", GameObject.Find ("textbox").GetComponent<PositionScr> ().targetPosition, "time", 0.5f, "islocal", true, "easetype",iTween.EaseType.spring));
		MainScr.moveSounds();
		yield return new WaitForSeconds (0.5f);
		tex.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		Girllips.GetComponent<BlinkEyes> ().enabled = true;
		GameObject.Find ("v0").GetComponent<AudioSource> ().Play ();
		
	}

	IEnumerator NextText()
	{
		if ((PlayingText.printLineNo != 2) && (PlayingText.printLineNo != 4)) {
			Girllips.GetComponent<BlinkEyes> ().enabled = false;
		} else {
			boylips.GetComponent<BlinkEyes> ().enabled = false;
		}
		yield return new WaitForSeconds(2f);
		PlayingText.printLineNo++;
		if (PlayingText.printLineNo < 5) 
		{
			tex.GetComponent<Text>().text = string.Empty;
			tex.GetComponent<PlayingText>().type();


			if ((PlayingText.printLineNo != 2) && (PlayingText.printLineNo != 4)) {
				Girllips.GetComponent<BlinkEyes> ().enabled = true;
				GameObject.Find ("v" + PlayingText.printLineNo).GetComponent<AudioSource> ().Play ();
			} else {
				boylips.GetComponent<BlinkEyes> ().enabled = true;
				GameObject.Find ("v" + PlayingText.printLineNo).GetComponent<AudioSource> ().Play ();
			}



		}
		else 
		{      
			// Reached when the counter hits 5. The popup slides in about 2.7 s later, after the
			// text is hidden and the text box returns to its initial position.
			GameObject.Find ("s5").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(1f);
			tex.SetActive(false);
			yield return new WaitForSeconds(0.2f);
			iTween.MoveTo(GameObject.Find("textbox"),iTween.Hash("position",GameObject.Find("textbox").GetComponent<PositionScr>().initialPosition,"time",0.5f,"islocal",true,"easetype",iTween.EaseType.spring));
			MainScr.moveSounds();
			yield return new WaitForSeconds(0.5f);
			MainScr.PlaySceneComplete();
			yield return new WaitForSeconds(1f);
			iTween.MoveTo(GameObject.Find("popup"),iTween.Hash("position",GameObject.Find("popup").GetComponent<PositionScr>().targetPosition,"time",0.5f,"islocal",true,"easetype",iTween.EaseType.spring));
			MainScr.moveSounds();
			Debug.Log("Scene End!!");
		}
	}


	public void next()
	{
		// Loads the scene at build index 8.
		SceneManager.LoadScene(8);

	}

	public void back()
	{
		// Loads the scene at build index 6.
		SceneManager.LoadScene(6);
	}

	void Update () {
	
	}
}
