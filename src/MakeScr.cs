/*
 * Runs a staged craft scene: ingredients are prompted one at a time, each is poured until its
 * target sprite fades in, a spoon then stirs through a frame sequence, the mix is poured into a
 * mould, bottles are uncapped in turn and a final potion ends the scene. Progress lives in shared
 * GameManager.Instance fields: ctr picks the current ingredient, ct the mixing frame, ctr2 counts
 * bottle steps, and flag gates the per-frame fade in Update. A finished fade starts MoveBack,
 * which returns the tool, advances ctr and either re-enters ActiveItem or unlocks the spoon, so
 * the ingredient steps loop through Update, MoveBack and ActiveItem.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class MakeScr : MonoBehaviour
{
    /// <summary>
    /// Items is indexed by GameManager.Instance.ctr, which starts at 1 and stays below 6, so this
    /// code prompts only indices 1 to 5 and the array needs at least six entries.
    /// </summary>
    public GameObject[] Items, MainParty;
	/// <summary>
	/// ob is the tool whose pour Update watches: its DragValues.obj is the sprite that gains alpha,
	/// and tapFoam reaches into its first child.
	/// </summary>
	public GameObject ob, spoon, spoon2, rnd, Ing, mixtr2, mask, trans, slime, MagicPar;
    public Transform foamy;
	public Sprite color1, color2, spoon1, spIcon, container1, container2;
    /// <summary>
    /// mixAnim is read by ChangeAnima at ct values 2 to 6, so it needs at least seven entries; exp
    /// is read at 0, 1 and 2 for the sprite on lips.
    /// </summary>
    public Sprite[] mixAnim, exp;
    public float scl, scl2;


    /// <summary>
    /// Every shared counter and flag on GameManager.Instance is set here before the first prompt;
    /// flag false keeps Update idle until a pour begins.
    /// </summary>
    private void Start()
    {
        scl = 0;
        scl2 = 0.8f;
        GameManager.Instance.flag = false;
		GameManager.Instance.flg = true;
        GameManager.Instance.flg2 = true;
        GameManager.Instance.ctr = 1;
        GameManager.Instance.ct = 0;
        GameManager.Instance.ctr2 = 1;
        // Coroutines are started by name, so renaming ActiveItem or MoveBack breaks these calls
        // without a compile error.
        StartCoroutine("ActiveItem");
    }

    /// <summary>
    /// Prompts the ingredient at Items[ctr] with an endless pulse, enables its collider and
    /// coll3's, and plays its sound; the pulse is not stopped here.
    /// </summary>
    IEnumerator ActiveItem()
    {
		yield return new WaitForSeconds(0.5f);

		iTween.ScaleTo(Items[GameManager.Instance.ctr], iTween.Hash("x", 0.9f, "y", 1.1f, "time", 0.5f,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

        Items[GameManager.Instance.ctr].GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("coll3").GetComponent<BoxCollider>().enabled = true;
		Items[GameManager.Instance.ctr].GetComponent<AudioSource>().Play();

    }

    /// <summary>
    /// Winds a finished pour down: stops and hides the pour effect, untilts and springs the tool
    /// home, then advances ctr. With ctr at 5 the increment gives 6, the loop ends and the spoon is
    /// unlocked instead of another ingredient.
    /// </summary>
    IEnumerator MoveBack(GameObject o)
	{
		if(o.GetComponent<DragValues>().obj2 != null)
        {
			if (o.GetComponent<DragValues>().obj2.GetComponent<ParticleSystem>() != null)
			{
				o.GetComponent<DragValues>().obj2.GetComponent<ParticleSystem>().Stop();
			}

			// The half-second gap lets already emitted particles play out before the effect object
			// is hidden.
			yield return new WaitForSeconds(0.5f);
			o.GetComponent<DragValues>().obj2.SetActive(false);
        }

		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(o, iTween.Hash("z", 0f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));

        MainScr.effectSounds();

		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(o, iTween.Hash("position", o.GetComponent<PositionScr>().initialPosition, "time", 1f, "islocal", true, "easetype", iTween.EaseType.spring));

        MainScr.moveSounds();

        yield return new WaitForSeconds(1f);
        MainScr.apriciationSounds();

        // The tool named color gets color1 back as its sprite once its pour is done.
        if (o.transform.name == "color")
        {

            o.GetComponent<SpriteRenderer>().sprite = color1;
        }


        if (o.GetComponent<ChangeOrder>() != null)
		{
            o.GetComponent<ChangeOrder>().enabled = false;
            // Only direct children are switched off, not deeper descendants.
            for (int j = 0; j < o.transform.childCount; j++)
			{
				if(o.transform.GetChild(j).gameObject.GetComponent<ChangeOrder>() != null)
                {
					o.transform.GetChild(j).gameObject.GetComponent<ChangeOrder>().enabled = false;
                }
            }
		}

		MainScr.TaskComplete();

		yield return new WaitForSeconds(0.5f);

		GameManager.Instance.ctr++;

		// ctr < 6 gives five ingredient steps, indices 1 to 5.
		if(GameManager.Instance.ctr < 6)
		{
			StartCoroutine("ActiveItem");
		}
        else
        {
			Debug.Log("End00");
			// GameObject.Find returns only active objects, so spoon must be active when the last
			// ingredient ends.
			GameObject.Find("spoon").GetComponent<BoxCollider>().enabled = true;
			iTween.ScaleTo(GameObject.Find("spoon"), iTween.Hash("x", 0.9f, "y", 1.1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
			GameObject.Find("spoon").GetComponent<AudioSource>().Play();
        }

    }

    /// <summary>
    /// Pressing the glue squashes it, starts the flow effect and sound on child 1, hides the hint
    /// on child 2 and sets flag so Update begins the fade. squeezup undoes each of these, so
    /// releasing early pauses the fade at its current alpha.
    /// </summary>
    public void squeezdown()
    {
		iTween.ScaleTo(GameObject.Find("glue"), iTween.Hash("x", 0.8f, "y", 1.0f, "time", 0.1f, "easetype", iTween.EaseType.linear));

        GameObject.Find("glue").transform.GetChild(1).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("glue").transform.GetChild(1).gameObject.GetComponent<AudioSource>().Play();

        GameObject.Find("glue").transform.GetChild(2).gameObject.SetActive(false);

        GameManager.Instance.flag = true;

    }
    /// <summary>
    /// The hint on child 2 comes back so the glue shows it can be pressed again.
    /// </summary>
    public void squeezup()
    {
        iTween.ScaleTo(GameObject.Find("glue"), iTween.Hash("x", 1f, "y", 1.0f, "time", 0.1f, "easetype", iTween.EaseType.linear));

		GameObject.Find("glue").transform.GetChild(1).gameObject.GetComponent<ParticleSystem>().Stop();
		GameObject.Find("glue").transform.GetChild(1).gameObject.GetComponent<AudioSource>().Stop();

        GameManager.Instance.flag = false;

        GameObject.Find("glue").transform.GetChild(2).gameObject.SetActive(true);

    }

    public void tapFoam()
    {
		// One tap pours the foam: its tap's collider and hint go, so a second tap cannot pour again.
		ob.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = false;
		ob.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.SetActive(false);
        // Unlike the glue, nothing here clears flag on release, so one tap runs the fade to its
        // end.
        GameManager.Instance.flag = true;
    }

	/// <summary>
	/// Swaps the plain spoon for the stirring spoon2 and shows rnd half a second later.
	/// </summary>
	IEnumerator ShowSpoonIndicator()
	{
        spoon.SetActive(false);
		spoon2.SetActive(true);

		yield return new WaitForSeconds(0.5f);

		rnd.SetActive(true);
	}

    /// <summary>
    /// Sets ct to 1 once the ingredients are hidden and mixtr shows; ChangeAnima counts up from
    /// this value.
    /// </summary>
    IEnumerator DisableIng()
    {

        yield return new WaitForSeconds(1f);
		Ing.SetActive(false);
		GameObject.Find("mixtr").GetComponent<SpriteRenderer>().enabled = true;
        GameManager.Instance.ct = 1;
    }


    /// <summary>
    /// Each call moves the mix one frame on: ct goes from 1 to 2 and so on, showing mixAnim[ct] for
    /// ct 2 to 6, and the call that takes ct to 7 ends the stirring instead. flg is set back to
    /// true only after the new frame and its delays, and flg2 lets the mixtr pulse start just once.
    /// </summary>
    IEnumerator ChangeAnima()
    {

		if (GameManager.Instance.flg2)
		{
			iTween.ScaleTo(GameObject.Find("mixtr"), iTween.Hash("x", 0.9f, "y", 1.1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
            GameManager.Instance.flg2 = false;
		}

		yield return new WaitForSeconds(1f);
		GameManager.Instance.ct++;
		if (GameManager.Instance.ct < 7)
		{
			yield return new WaitForSeconds(0.5f);
			GameObject.Find("mixtr").GetComponent<SpriteRenderer>().sprite = mixAnim[GameManager.Instance.ct];
            yield return new WaitForSeconds(1f);
			GameManager.Instance.flg = true;
		}
        else
        {
            // Removing Drag stops spoon2 from being dragged before it is snapped back and hidden.
            Destroy(spoon2.GetComponent<Drag>());
			rnd.SetActive(false);
            spoon2.transform.localPosition = spoon2.GetComponent<PositionScr>().initialPosition;

            iTween.ScaleTo(GameObject.Find("mixtr"), iTween.Hash("x", 1f, "y", 1.0f, "time", 0.1f, "easetype", iTween.EaseType.linear));
			spoon2.GetComponent<AudioSource>().Stop();
            yield return new WaitForSeconds(0.2f);
            spoon2.SetActive(false);
			spoon.SetActive(true);

			yield return new WaitForSeconds(0.2f);
			spoon.transform.DOLocalJump(spoon.GetComponent<PositionScr>().initialPosition, 1f, 1, 1f);
            MainScr.effectSounds();

            yield return new WaitForSeconds(1f);
			spoon.GetComponent<SpriteRenderer>().sprite = spIcon;
            spoon.GetComponent<SpriteRenderer>().sortingOrder = 11;

			GameObject.Find("lips").GetComponent<SpriteRenderer>().sprite = exp[1];
			GameObject.Find("s1").GetComponent<AudioSource>().Play();
            
            yield return new WaitForSeconds(1f);

			MainScr.TaskComplete();


            // mixtr is found while still active; once hidden, GameObject.Find can no longer return
            // it.
            GameObject.Find("mixtr").SetActive(false);
			mixtr2.SetActive(true);

            yield return new WaitForSeconds(1f);

			// cont1's first child and collider are turned on so the next step can start from the
			// container.
			GameObject.Find("cont1").transform.GetChild(0).gameObject.SetActive(true);
            GameObject.Find("cont1").GetComponent<BoxCollider>().enabled = true;

			GameObject.Find("cont1").GetComponent<AudioSource>().Play();
            Debug.Log("Done!!!");

		}
    }

    /// <summary>
    /// Tilts container o to its DragValues.Angle and moves mixtr2 over. For three seconds mixtr2
    /// shrinks to zero while gg grows to full size, so the mix seems to flow into the mould. o then
    /// returns in two moves, x then y, and potionBottle is unlocked.
    /// </summary>
    IEnumerator PourInMould(GameObject o)
    {
        yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(o, iTween.Hash("z", o.GetComponent<DragValues>().Angle, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));

        iTween.MoveTo(mixtr2, iTween.Hash("position", mixtr2.GetComponent<PositionScr>().targetPosition, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear));

		MainScr.effectSounds();
        yield return new WaitForSeconds(0.5f);
		
		GameObject.Find("lips").GetComponent<SpriteRenderer>().sprite = exp[2];
        GameObject.Find("s6").GetComponent<AudioSource>().Play();

		GameObject.Find("pour11").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("pour11").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.2f);

        iTween.ScaleTo(mixtr2, iTween.Hash("x", 0f, "y", 0f, "time", 3f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(GameObject.Find("gg"), iTween.Hash("x", 1f, "y", 1f, "time", 3f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(3f);
		GameObject.Find("pour11").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("pour11").GetComponent<AudioSource>().Stop();

		GameObject.Find("lips").GetComponent<SpriteRenderer>().sprite = exp[1];
		GameObject.Find("s4").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);

        iTween.RotateTo(o, iTween.Hash("z", 0f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));

        MainScr.effectSounds();

		yield return new WaitForSeconds(0.5f);
        // Only x moves here; y follows after ChangeOrder is switched off, so the tool slides
        // sideways first and then drops home.
        iTween.MoveTo(o, iTween.Hash("x", o.GetComponent<PositionScr>().initialPosition.x, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.spring));

        MainScr.moveSounds();
        yield return new WaitForSeconds(0.5f);

		if (o.GetComponent<ChangeOrder>() != null)
		{
			o.GetComponent<ChangeOrder>().enabled = false;
			for (int j = 0; j < o.transform.childCount; j++)
			{
				if (o.transform.GetChild(j).gameObject.GetComponent<ChangeOrder>() != null)
				{
					o.transform.GetChild(j).gameObject.GetComponent<ChangeOrder>().enabled = false;
				}
			}
		}
        iTween.MoveTo(o, iTween.Hash("y", o.GetComponent<PositionScr>().initialPosition.y, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.spring));

		MainScr.moveSounds();
		yield return new WaitForSeconds(0.5f);

		MainScr.TaskComplete();

		// The collider is turned off so the emptied container cannot start this pour again.
		o.GetComponent<SpriteRenderer>().sprite = container1;
		o.GetComponent<BoxCollider>().enabled = false;
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo(GameObject.Find("potionBottle"), iTween.Hash("x", 1.1f, "y", 1.1f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		GameObject.Find("potionBottle").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("potionBottle").GetComponent<BoxCollider>().enabled = true;
    }

	/// <summary>
	/// Locks potionBottle, shows trans and, half a second later, prompts cp1 with a pulse, its
	/// button and its hint.
	/// </summary>
	IEnumerator EnableTrans()
	{
		GameObject.Find("potionBottle").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("potionBottle").GetComponent<BoxCollider>().enabled = false;
        iTween.ScaleTo(GameObject.Find("potionBottle"), iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easetype", iTween.EaseType.linear));
        trans.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        iTween.ScaleTo(GameObject.Find("cp1"), iTween.Hash("x", 0.8f, "y", 1.2f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		GameObject.Find("cp1").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("cp1").transform.GetChild(0).gameObject.SetActive(true);

	}

    /// <summary>
    /// Opens cap cp{x} and unlocks bottle bt{x}; for x = 1 it works on cp1 and bt1. The cap jumps
    /// to its targetPosition, is reparented under bgg only afterwards, and Drag is added to the
    /// bottle so it can be moved.
    /// </summary>
    IEnumerator OpenCap(int x)
    {
		iTween.ScaleTo(GameObject.Find("cp" + x), iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easetype", iTween.EaseType.linear));
		GameObject.Find("cp" + x).GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("cp" + x).transform.GetChild(0).gameObject.SetActive(false);

		yield return new WaitForSeconds(0.5f);

		GameObject.Find("cp" + x).transform.DOLocalJump(GameObject.Find("cp" + x).GetComponent<PositionScr>().targetPosition, 1f, 1, 1f);
        MainScr.effectSounds();

        yield return new WaitForSeconds(1f);

		// Assigning parent keeps the cap's world position, so it stays where it landed but no
		// longer moves with the bottle.
		GameObject.Find("cp" + x).transform.parent = GameObject.Find("bgg").transform;

        yield return new WaitForSeconds(0.2f);

		GameObject.Find("bt" + x).AddComponent<Drag>();

		yield return new WaitForSeconds(0.3f);
		iTween.ScaleTo(GameObject.Find("bt" + x), iTween.Hash("x", 1.2f, "y", 0.8f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		GameObject.Find("bt" + x).GetComponent<BoxCollider>().enabled = true;
    }

	/// <summary>
	/// Advances ctr2 and picks the follow-up from the name of the bottle just used: bt1 gets its
	/// cap back and unlocks bt2, bt2 prompts cp3, bt3 gets its cap back and makes potionBottle
	/// draggable. Any other name only waits.
	/// </summary>
	IEnumerator ActiveNext(GameObject ob)
	{
		GameManager.Instance.ctr2++;

        if (ob.transform.name == "bt1")
		{
			// Reparenting comes first because DOLocalJump targets a local position, so
			// initialPosition is measured under the bottle.
			GameObject.Find("cp1").transform.parent = ob.transform;
			yield return new WaitForSeconds(0.2f);
			GameObject.Find("cp1").transform.DOLocalJump(GameObject.Find("cp1").GetComponent<PositionScr>().initialPosition, 1f, 1, 1f);
			MainScr.effectSounds();

            yield return new WaitForSeconds(1f);
			GameObject.Find("bt2").GetComponent<BoxCollider>().enabled = true;
			iTween.ScaleTo(GameObject.Find("bt2"), iTween.Hash("x", 1.2f, "y", 0.8f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		}
		else if (ob.transform.name == "bt2")
		{

            yield return new WaitForSeconds(0.5f);

			iTween.ScaleTo(GameObject.Find("cp3"), iTween.Hash("x", 0.8f, "y", 1.2f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
			GameObject.Find("cp3").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("cp3").transform.GetChild(0).gameObject.SetActive(true);
		}
		else if (ob.transform.name == "bt3")
		{
			GameObject.Find("cp3").transform.parent = ob.transform;
			yield return new WaitForSeconds(0.2f);
			GameObject.Find("cp3").transform.DOLocalJump(GameObject.Find("cp3").GetComponent<PositionScr>().initialPosition, 1f, 1, 1f);
			MainScr.effectSounds();

            GameObject.Find("potionBottle").transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
			yield return new WaitForSeconds(2f);
			GameObject.Find("potionBottle").AddComponent<Drag>();
			trans.SetActive(false);

			GameObject.Find("lips").GetComponent<SpriteRenderer>().sprite = exp[0];
            yield return new WaitForSeconds(0.5f);
			GameObject.Find("potionBottle").transform.GetChild(2).gameObject.SetActive(true);
			GameObject.Find("potionBottle").GetComponent<BoxCollider>().enabled = true;

			GameObject.Find("potionBottle").GetComponent<AudioSource>().Play();
			Debug.Log("Rack bhi done!");

		}
		yield return new WaitForSeconds(0.5f);


	}


    /// <summary>
    /// Final step: tilts potion o and runs obj2's two particle systems and sound while o's first
    /// child shrinks to nothing over 2.5 seconds, then returns o. The slime is stretched to 1.3 in
    /// y while gg shrinks back to zero, reversing PourInMould's growth, and then the scene-complete
    /// sound plays and popup slides to its targetPosition.
    /// </summary>
    IEnumerator PourMagicPotion(GameObject o)
    {
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(o, iTween.Hash("z", o.GetComponent<DragValues>().Angle, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));

        MainScr.effectSounds();

		GameObject.Find("lips").GetComponent<SpriteRenderer>().sprite = exp[1];
		GameObject.Find("s10").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);

		o.GetComponent<DragValues>().obj2.GetComponent<ParticleSystem>().Play();
		o.GetComponent<DragValues>().obj2.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
		o.GetComponent<DragValues>().obj2.GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(0.5f);
        iTween.ScaleTo(o.transform.GetChild(0).gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 2.5f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds(2.5f);

		o.GetComponent<DragValues>().obj2.GetComponent<ParticleSystem>().Stop();
		o.GetComponent<DragValues>().obj2.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Stop();
		o.GetComponent<DragValues>().obj2.GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(0.5f);

        MagicPar.SetActive(true);
		iTween.RotateTo(o, iTween.Hash("z", 0, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));

        MainScr.effectSounds();
		yield return new WaitForSeconds(0.5f);

		iTween.MoveTo(o, iTween.Hash("position", o.GetComponent<PositionScr>().initialPosition, "time", 1f, "islocal", true, "easetype", iTween.EaseType.spring));

        MainScr.moveSounds();
		yield return new WaitForSeconds(1f);

		GameObject.Find("lips").GetComponent<SpriteRenderer>().sprite = exp[2];
		GameObject.Find("s7").GetComponent<AudioSource>().Play();

        iTween.ScaleTo(slime, iTween.Hash("y", 1.3f, "time", 3f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(GameObject.Find("gg"), iTween.Hash("x", 0f, "y", 0f, "time", 3f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(3f);

		MagicPar.SetActive(false);
		// These slime components are turned on only after the three-second stretch tween has run.
		slime.GetComponent<iTweenScaleHelper>().enabled = true;
		slime.transform.GetChild(0).gameObject.GetComponent<SlimyEffect>().enabled = true;
		yield return new WaitForSeconds(0.5f);


        GameObject.Find("lips").GetComponent<SpriteRenderer>().sprite = exp[1];
		GameObject.Find("s4").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1f);

        GameObject.Find("v1").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(0.5f);
        MainScr.PlaySceneComplete();

        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("popup"), iTween.Hash("position", GameObject.Find("popup").GetComponent<PositionScr>().targetPosition, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeInOutBack));
        MainScr.moveSounds();
    }



    /// <summary>
    /// Scenes are loaded by build index, so reordering scenes in the build settings changes where
    /// next and back lead.
    /// </summary>
    public void next()
    {
        MainScr.ClickSounds();
        SceneManager.LoadScene(9);
    }

    public void back()
    {
        MainScr.ClickSounds();
		SceneManager.LoadScene(7);
    }






    /// <summary>
    /// While flag is set, adds 0.005 alpha per frame to ob's target sprite and, if it has children,
    /// to its first two children. From alpha 0, reaching 0.99 takes about 198 frames, roughly 3.3
    /// seconds at 60 frames per second, so the fade speed follows the frame rate.
    /// </summary>
    void Update()
    {

        if (GameManager.Instance.flag)
        {
            ob.GetComponent<DragValues>().obj.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,ob.GetComponent<DragValues>().obj.GetComponent<SpriteRenderer>().color.a+0.005f);

            // Any child at all means both child 0 and child 1 are read, so a target with children
            // needs at least two.
            if (ob.GetComponent<DragValues>().obj.transform.childCount != 0)
            {
                ob.GetComponent<DragValues>().obj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, ob.GetComponent<DragValues>().obj.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color.a + 0.005f);
                ob.GetComponent<DragValues>().obj.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, ob.GetComponent<DragValues>().obj.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color.a + 0.005f);
            }

            // Only the parent sprite's alpha ends the fade; the children just keep pace.
            if (ob.GetComponent<DragValues>().obj.GetComponent<SpriteRenderer>().color.a >= 0.99f)
            {
                // flag is cleared first so the next frame cannot start MoveBack a second time.
                GameManager.Instance.flag = false;

				// For glue, the button on child 0 is locked and the squash is reset so it cannot
				// start another pour.
				if (ob.transform.name == "glue")
				{
                    ob.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = false;
                    ob.transform.GetChild(0).gameObject.GetComponent<tk2dButton>().enabled = false;
                    iTween.ScaleTo(ob, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easetype", iTween.EaseType.linear));

					GameObject.Find("glue").transform.GetChild(2).gameObject.SetActive(false);
				}

                StartCoroutine("MoveBack", ob);
            }
        }


    }
}
