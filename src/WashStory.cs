/*
 * Plays a short story scene as coroutines timed with WaitForSeconds. ShowBubble, started from
 * Start, grows the "bubble" object, plays its sound and then shows tex. HidePopup runs the closing
 * sequence: it hides the text and bubble, swaps girl for backGirl, walks backGirl to its
 * PositionScr target, closes the door, reports completion and loads scene 5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class WashStory : MonoBehaviour {
	public GameObject tex,girl,backGirl;
	// Use this for initialization
	void Start () {
		StartCoroutine("ShowBubble");
	}

	IEnumerator ShowBubble()
	{
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(GameObject.Find("bubble"),iTween.Hash("x",1.2f,"y",1.2f,"time",1f,"easetype",iTween.EaseType.linear));

		GameObject.Find("bubble").GetComponent<AudioSource>().Play();
		// This wait matches the one-second tween, so tex appears only after the bubble has reached
		// its 1.2 scale.
		yield return new WaitForSeconds(1f);
		tex.SetActive(true);
	}

	IEnumerator HidePopup()
	{
		yield return new WaitForSeconds(2f);
		tex.SetActive(false);
		iTween.ScaleTo(GameObject.Find("bubble"),iTween.Hash("x",0f,"y",0f,"time",1f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		girl.SetActive(false);
		backGirl.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		// The Animator and audio run only for the 2 second move and shrink to half scale, and are
		// switched off after the matching 2 second wait.
		backGirl.GetComponent<Animator>().enabled=true;
		backGirl.GetComponent<AudioSource>().Play();
		iTween.MoveTo(backGirl,iTween.Hash("position",backGirl.GetComponent<PositionScr>().targetPosition,"time",2f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(backGirl,iTween.Hash("x",0.5f,"y",0.5f,"time",2f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(2f);
		backGirl.GetComponent<Animator>().enabled=false;
		backGirl.GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(1f);
		GameObject.Find("door").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("doorClose").GetComponent<SpriteRenderer>().enabled=true;
		GameObject.Find("doorClose").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.5f);
		MainScr.PlaySceneComplete();
		yield return new WaitForSeconds(1f);
		SceneManager.LoadScene(5);

	}
	/// <summary>
	/// next and back skip the sequence and load scene 5 or 3 by build index.
	/// </summary>
	public void next()
	{
		SceneManager.LoadScene(5);
	}
	public void back()
	{
		SceneManager.LoadScene(3);
	}

	// Update is called once per frame
	void Update () {

	}
}
