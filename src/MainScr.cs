/*
 * Runs the title screen and provides static sound and effect helpers. Start resets
 * GameManager.Instance.mybool and runs ScaleSlime, which over about 6 s grows the slime, swaps the
 * lips sprite, enables helper components and brings in the logo and then the play button. Play
 * disables the button, bursts its particles and loads scene 2 after 1 s. Each sound helper loads a
 * randomly numbered clip from Resources under Sound/, keeps it in a static field and plays it on
 * an AudioSource found by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class MainScr : MonoBehaviour
{
	
	public Sprite laughlip;
	public static AudioClip appreciationClip;
	public static AudioClip clickClip;
	public static AudioClip effectClip;
	public static AudioClip moveClip;

	void Start () 
	{
		GameManager.Instance.mybool = false;
		StartCoroutine ("ScaleSlime");
	      
	}
	IEnumerator ScaleSlime()
	{
		yield return new WaitForSeconds (2f);
		iTween.ScaleTo(GameObject.Find("slime"),iTween.Hash("x",1.3f,"y",1.3f,"time",1f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("lips").GetComponent<SpriteRenderer> ().sprite = laughlip;
		GameObject.Find ("slime").GetComponent<iTweenScaleHelper> ().enabled = true;
		GameObject.Find ("coll1").GetComponent<SlimyEffect> ().enabled = true;
		yield return new WaitForSeconds (2f);
		GameObject.Find("logo").GetComponent<iTweenMoveHelper>().enabled = true;
		yield return new WaitForSeconds (1f);
		GameObject.Find("play").GetComponent<iTweenMoveHelper>().enabled = true;


	}

	IEnumerator Play()
	{
		ClickSounds ();
		GameObject.Find ("play").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("play").transform.GetChild (0).gameObject.GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (1f);
		SceneManager.LoadScene (2);

	}

	public static void apriciationSounds()
	{
		// Random.Range with int arguments excludes the upper bound, so x runs from 1 to 19.
		int x = UnityEngine.Random.Range (1, 20);
		appreciationClip = Resources.Load("Sound/" +x, typeof(AudioClip)) as AudioClip;
		GameObject.Find ("AppSnd").GetComponent<AudioSource>().clip = appreciationClip;
		GameObject.Find ("AppSnd").GetComponent<AudioSource>().Play();
	}

	public static void ClickSounds()
	{
		// This picks from click1 to click5.
		int x = UnityEngine.Random.Range (1, 6);
		clickClip = Resources.Load("Sound/click" +x, typeof(AudioClip)) as AudioClip;
		GameObject.Find ("Sndclick").GetComponent<AudioSource>().clip = clickClip;
		GameObject.Find ("Sndclick").GetComponent<AudioSource>().Play();
	}


	public static void effectSounds()
	{
		// This picks from effect1 to effect7.
		int x = UnityEngine.Random.Range (1, 8);
		effectClip = Resources.Load("Sound/effect" +x, typeof(AudioClip)) as AudioClip;
		GameObject.Find ("effclick").GetComponent<AudioSource>().clip = effectClip;
		GameObject.Find ("effclick").GetComponent<AudioSource>().Play();
	}

	public static void moveSounds()
	{
		// This picks from move1 to move7.
		int x = UnityEngine.Random.Range (1, 8);
		moveClip = Resources.Load("Sound/move" +x, typeof(AudioClip)) as AudioClip;
		GameObject.Find ("moveclick").GetComponent<AudioSource>().clip = moveClip;
		GameObject.Find ("moveclick").GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// The named object must carry both an AudioSource and a ParticleSystem; the same applies to
	/// TaskComplete.
	/// </summary>
	public static void PlaySceneComplete()
	{
		GameObject.Find ("SceneCompletePar").GetComponent<AudioSource>().Play();
		GameObject.Find ("SceneCompletePar").GetComponent<ParticleSystem>().Play();
	}
	public static void TaskComplete()
	{
		GameObject.Find ("taskCompletePar").GetComponent<AudioSource>().Play();
		GameObject.Find ("taskCompletePar").GetComponent<ParticleSystem>().Play();
	}
	void Update () 
	{      
	}
}
