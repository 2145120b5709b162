/*
 * Runs a washroom minigame as a chain of timed coroutines. Each step turns on the colliders,
 * tk2dButtons or hint children of scene objects looked up by name with GameObject.Find, so the
 * next tap or drag becomes possible, and turns off the ones it is done with. Potion pours go
 * through OpenRack, ActiveBottles, ActiveBottleCap, OpenBottleCap and pourPotion, repeated while
 * GameManager.Instance.ctr is below 4; capy, the solution bottle, the handwash cap, the hands and
 * the shower follow. capno, scl and scl2 carry state from one pour to the next.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class WashroomScr : MonoBehaviour {
	public GameObject trans,
	lips;
	/// <summary>
	/// scl is the Y scale the pour target grows to and scl2 its X scale; pourPotion changes both on
	/// each pour.
	/// </summary>
	float scl,scl2;
	/// <summary>
	/// Indexed by GameManager.Instance.ctr (1 to 3) in pourPotion and fixed at 2 in MoveCapy, so it
	/// needs at least four entries.
	/// </summary>
	public GameObject[] particles1;
	public Sprite hand2,hand1;
	public Sprite[] exp;
	/// <summary>
	/// Number of the bottle whose cap was opened last, so pourPotion can put that cap back.
	/// </summary>
	int capno;

	// Use this for initialization
	void Start () {
		// The pour counter starts at 1; pourPotion raises it and stops offering bottles once it
		// reaches 4, giving three pours.
		GameManager.Instance.ctr = 1;
		capno = 0;
		scl=0f;scl2=0.8f;
	}

	//Opening the rack to get cap
	public void OpenRack()
	{
		MainScr.ClickSounds();
		// The solution bottle is locked while the rack is open; MoveCapy turns its collider and
		// hint back on.
		GameObject.Find("solutionbottle").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("solutionbottle").transform.GetChild(0).gameObject.SetActive(false);
		GameObject.Find("solutionbottle").GetComponent<BoxCollider>().enabled=false;
		trans.SetActive(true);
		StartCoroutine("ActiveBottles");
	}
	//Activating the bottles
	IEnumerator ActiveBottles()
	{yield return new WaitForSeconds(1f);
	  GameObject.Find("v2").GetComponent<AudioSource>().Play();
		// Walks bottle1 to bottle7. A bottle with exactly five children is made clickable through
		// its fifth child's button; otherwise its own button and collider are enabled, but only
		// while it still has a tk2dButton, which ActiveBottleCap destroys for a picked bottle.
		for(int a=1;a<8;a++){
		  	if(GameObject.Find("bottle"+a).GetComponent<tk2dButton>()!=null)
				if(GameObject.Find("bottle"+a).transform.childCount!=5)
					{
				  GameObject.Find("bottle"+a).GetComponent<tk2dButton>().enabled=true;
			 	   GameObject.Find("bottle"+a).GetComponent<BoxCollider>().enabled=true;
						}
			if(GameObject.Find("bottle"+a).transform.childCount==5)
					GameObject.Find("bottle"+a).transform.GetChild(4).gameObject.GetComponent<tk2dButton>().enabled=true;
		}

	}
	//Opening cap
	IEnumerator ActiveBottleCap(int c)
	{
		// Locks every bottle first so only the chosen one's cap can be tapped during this pick.
		for(int a=1;a<8;a++){

				if(GameObject.Find("bottle"+a).GetComponent<tk2dButton>()!=null)
					GameObject.Find("bottle"+a).GetComponent<tk2dButton>().enabled=false;
				GameObject.Find("bottle"+a).GetComponent<BoxCollider>().enabled=false;
				if(GameObject.Find("bottle"+a).transform.childCount==5)
						GameObject.Find("bottle"+a).transform.GetChild(4).gameObject.GetComponent<tk2dButton>().enabled=false;
		}

		// Destroying rather than disabling the button keeps ActiveBottles from turning this
		// bottle's own button back on in later rounds, since it checks that the tk2dButton still
		// exists.
		Destroy(GameObject.Find("bottle"+c).GetComponent<tk2dButton>());
		capno = c;
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("cap"+c).GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("cap"+c).transform.GetChild(0).gameObject.SetActive(true);

	}
	//Opening bottle cap
	IEnumerator OpenBottleCap(int x)
	{
		MainScr.ClickSounds();
		GameObject.Find("cap"+x).GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("cap"+x).transform.GetChild(0).gameObject.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		// The bottle becomes draggable only here, after its cap has been tapped.
		GameObject.Find("bottle"+x).AddComponent<Drag>();
		MainScr.effectSounds();
		// DOLocalJump arcs the cap to its PositionScr target in one 1-second hop with jump power
		// 1.
		GameObject.Find("cap"+x).transform.DOLocalJump(GameObject.Find("cap"+x).GetComponent<PositionScr>().targetPosition,1f,1,1f);
		yield return new WaitForSeconds(1f);

		// Reparenting to rack leaves the cap in place when the bottle is dragged away.
		GameObject.Find("cap"+x).transform.parent=GameObject.Find("rack").transform;
		GameObject.Find("bottle"+x).transform.GetChild(0).gameObject.SetActive(true);
		GameObject.Find("bottle"+x).GetComponent<BoxCollider>().enabled=true;
	}

	//Pouring potion to solution
	IEnumerator pourPotion(GameObject ob)
	{scl=scl+0.33f;
		// scl has already grown by 0.33 on entry: pours one to three set the target's scale to
		// (0.8, 0.33), (1, 0.66) and (1, 0.99), because scl2 is set to 1 after the first pour.
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(ob,iTween.Hash("z",ob.GetComponent<DragValues>().Angle,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear));
		MainScr.effectSounds();
		yield return new WaitForSeconds(0.5f);
		ob.transform.GetChild(2).gameObject.GetComponent<ParticleSystem>().Play();
		ob.transform.GetChild(2).gameObject.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.5f);
		particles1[GameManager.Instance.ctr].GetComponent<ParticleSystem>().Play();
		particles1[GameManager.Instance.ctr].GetComponent<AudioSource>().Play();
		// Child 1 of the bottle empties over the same 2 seconds as the target fills.
		iTween.ScaleTo (ob.transform.GetChild(1).gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (ob.GetComponent<DragValues>().obj, iTween.Hash ("x", scl2, "y",scl, "time", 2f, "islocal", true, "easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(2f);
		ob.transform.GetChild(2).gameObject.GetComponent<ParticleSystem>().Stop();
		ob.transform.GetChild(2).gameObject.GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo (ob, iTween.Hash ("z", 0, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));
		// ChangeOrder is on only while the bottle springs back to its initial position.
		ob.GetComponent<ChangeOrder>().enabled=true;
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(ob,iTween.Hash("position",ob.GetComponent<PositionScr>().initialPosition,"time",1f,"islocal",true,"easetype",iTween.EaseType.spring));
		MainScr.moveSounds();
		yield return new WaitForSeconds(1.1f);
		ob.GetComponent<ChangeOrder>().enabled=false;
		scl2=1f;
		// The cap is parented back to the poured bottle before jumping, so its initialPosition is
		// taken in the bottle's local space.
		GameObject.Find("cap"+capno).transform.parent=ob.transform;
		yield return new WaitForSeconds(0.2f);
		GameObject.Find("cap"+capno).transform.DOLocalJump(GameObject.Find("cap"+capno).GetComponent<PositionScr>().initialPosition,1f,1,1f);
		particles1[GameManager.Instance.ctr].GetComponent<ParticleSystem>().Stop();
		particles1[GameManager.Instance.ctr].GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(1f);



		// After the third pour ctr reaches 4, the bottle loop ends and capy is offered instead.
		GameManager.Instance.ctr++;
		if(GameManager.Instance.ctr < 4)
		{
			StartCoroutine ("ActiveBottles");
		}
		else
		{
			GameObject.Find("capy").GetComponent<BoxCollider>().enabled=true;
			GameObject.Find("capy").transform.GetChild(0).gameObject.SetActive(true);
			Debug.Log("Done!!!");
		}
	}

	//Moving capy to shower
	IEnumerator MoveCapy(GameObject o)
	{
		yield return new WaitForSeconds(0.5f);
		// Capy springs to its target, then the particles1[2] effect and fire sound play for 1.2
		// seconds before mid1 appears.
		iTween.MoveTo(o,iTween.Hash("position",o.GetComponent<PositionScr>().targetPosition,"time",1f,"islocal",true,"easetype",iTween.EaseType.spring));
		yield return new WaitForSeconds(1f);
		particles1[2].GetComponent<ParticleSystem>().Play();
		GameObject.Find("fire").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1.2f);
		particles1[2].GetComponent<ParticleSystem>().Stop();
		GameObject.Find("fire").GetComponent<AudioSource>().Stop();
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("mid1").GetComponent<SpriteRenderer>().enabled=true;
		MainScr.TaskComplete();
		yield return new WaitForSeconds(2f);
		// Closing the rack hands play back to the solution bottle, made draggable here, with its
		// hint and collider shown after a one-second pause.
		trans.SetActive(false);
		GameObject.Find("solutionbottle").AddComponent<Drag>();
		yield return new WaitForSeconds(1f);
		GameObject.Find("s6").GetComponent<AudioSource>().Play();
		GameObject.Find("solutionbottle").transform.GetChild(0).gameObject.SetActive(true);
		GameObject.Find("solutionbottle").GetComponent<BoxCollider>().enabled=true;
	}
	//Pour handwash in container
	IEnumerator pourHandwash(GameObject ob)
	{
		yield return new WaitForSeconds(0.5f);
		// After the tilt, the object named cap, not one of the numbered bottle caps, becomes
		// tappable with hint child 1.
		iTween.RotateTo(ob,iTween.Hash("z",ob.GetComponent<DragValues>().Angle,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear));
		MainScr.effectSounds();
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("cap").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("cap").transform.GetChild(1).gameObject.SetActive(true);
	}

	IEnumerator pressbtn()
	{
		// The button is switched off before the pump animation, sound and particles start, so the
		// press is taken once per enable.
		GameObject.Find("cap").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("cap").transform.GetChild(1).gameObject.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("cap").GetComponent<AudioSource>().Play();
		GameObject.Find("cap").GetComponent<Animator>().enabled=true;
		GameObject.Find("cap").transform.GetChild(2).gameObject.GetComponent<ParticleSystem>().Play();
	}

	IEnumerator StarthandsAnimation()
	{
		yield return new WaitForSeconds(0.5f);
		// exp[1] shows during the 3 second scrub and exp[0] after; hand2 and hand1 swap the same
		// way, and liq stays hidden.
		lips.GetComponent<SpriteRenderer>().sprite=exp[1];
		GameObject.Find("s2").GetComponent<AudioSource>().Play();
		GameObject.Find("hands").GetComponent<SpriteRenderer>().sprite=hand2;
		GameObject.Find("liq").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("hands").GetComponent<Animator>().enabled=true;
		GameObject.Find("hands").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(3f);
		lips.GetComponent<SpriteRenderer>().sprite=exp[0];
		GameObject.Find("s2").GetComponent<AudioSource>().Stop();
		GameObject.Find("hands").GetComponent<Animator>().enabled=false;
		GameObject.Find("hands").GetComponent<AudioSource>().Stop();
		GameObject.Find("hands").GetComponent<SpriteRenderer>().sprite=hand1;
		GameObject.Find("bubb2").GetComponent<SpriteRenderer>().enabled=true;
		GameObject.Find("bubb2").GetComponent<BoxCollider>().enabled=true;

		// After bubb2 is revealed, the solution bottle moves off to its target and the shower
		// moves in; the shower's collider and hint are enabled only after its 1-second move.
		iTween.MoveTo(GameObject.Find("solutionbottle"),iTween.Hash("position",GameObject.Find("solutionbottle").GetComponent<PositionScr>().targetPosition,"time",1f,"islocal",true,"easetype",iTween.EaseType.spring));
		MainScr.moveSounds();
		yield return new WaitForSeconds(1f);
		MainScr.TaskComplete();
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(GameObject.Find("shower"),iTween.Hash("position",GameObject.Find("shower").GetComponent<PositionScr>().targetPosition,"time",1f,"islocal",true,"easetype",iTween.EaseType.spring));
		MainScr.moveSounds();
		yield return new WaitForSeconds(1f);
		GameObject.Find("shower").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("shower").transform.GetChild(0).gameObject.SetActive(true);

	}
	/// <summary>
	/// Loads scene 6 or 4 by build index without finishing the steps.
	/// </summary>
	public void next()
	{
		SceneManager.LoadScene(6);
	}
	public void back()
	{
		SceneManager.LoadScene(4);
	}

	// Update is called once per frame
	void Update () {

	}
}
