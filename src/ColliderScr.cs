/*
 * Runs scripted reactions when this object's trigger collider meets another collider. It picks a
 * sequence by comparing this object's name or tag with the other object's name or tag. Because
 * OnTriggerEnter returns IEnumerator, Unity runs it as a coroutine, so each sequence can pause
 * between steps with WaitForSeconds while the game keeps running. The sequences switch off
 * dragging and colliders, snap or tween objects with iTween, and play particles and sounds. They
 * then pass control to scene objects found by name, such as cupboard, Make, play, popup and next.
 * Progress is shared through GameManager.Instance (ctr, ctr2, flag) and through fields on MakeScr.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class ColliderScr : MonoBehaviour
{

    /// <summary>
    /// The branches are checked one after another on the same contact, and a branch that yields
    /// delays the remaining checks until its waits finish. The coroutine belongs to this component,
    /// so deactivating this GameObject would stop a sequence mid-wait; the branches only switch off
    /// components on it, never the object itself.
    /// </summary>
    private IEnumerator OnTriggerEnter(Collider other)
    {

        if (transform.gameObject.transform.tag == "Colly" && other.gameObject.transform.tag == "liquid")
        {
            // A liquid object that reaches a Colly-tagged trigger is simply removed.
            Destroy(other.gameObject);
        }
        if (transform.gameObject.transform.name == "bagcoll" && other.gameObject.transform.tag == "Items")
        {
            // Destroying the item's Drag component first keeps that behaviour from acting on the
            // item during the tweens that follow.
            Destroy(other.gameObject.GetComponent<Drag>());
            other.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 3;
            other.gameObject.transform.GetChild(0).gameObject.SetActive(false);

            GameObject.Find("bagupper").transform.GetChild(0).gameObject.SetActive(false);
            GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
            GameObject.Find("Gud").GetComponent<AudioSource>().Play();

            // The item is snapped to the cupboard's pos1 and, 0.2 s later, bounced to pos2 over
            // one second. Both positions are local, so they are relative to the item's parent.
            other.gameObject.transform.localPosition = GameObject.Find("cupboard").GetComponent<CupboardScr>().pos1;
            yield return new WaitForSeconds(0.2f);
            iTween.MoveTo(other.gameObject, iTween.Hash("position", GameObject.Find("cupboard").GetComponent<CupboardScr>().pos2, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeInOutBounce));

            // This wait matches the 1 s tween, so the item is hidden only after it has landed.
            yield return new WaitForSeconds(1);
            MainScr.apriciationSounds();
            other.gameObject.SetActive(false);

            // Counts one more collected item. ActiveBox reads ctr to light door "d"+ctr, so after
            // the item found at ctr 3 the next door is d4; once ctr reaches 7 it ends the step
            // instead.
            GameManager.Instance.ctr++;
            yield return new WaitForSeconds(0.5f);
            GameObject.Find("cupboard").GetComponent<CupboardScr>().ActiveBox();

        }
        if (transform.gameObject.transform.name == "showerColl" && other.gameObject.transform.name == "bubb2")
        {
            // bubb2 is hidden and its collider is switched off rather than destroyed, so it cannot
            // fire this branch again.
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            other.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            yield return new WaitForSeconds(3);
            // From here on the parent of this trigger is animated, not this object. The parent
            // must carry Drag, PositionScr and DragValues.
            Destroy(transform.gameObject.transform.parent.gameObject.GetComponent<Drag>());
            // Child index 2 of the parent must hold both a ParticleSystem and an AudioSource, and
            // both are stopped together.
            transform.gameObject.transform.parent.gameObject.transform.GetChild(2).gameObject.GetComponent<ParticleSystem>().Stop();
            transform.gameObject.transform.parent.gameObject.transform.GetChild(2).gameObject.GetComponent<AudioSource>().Stop();


            yield return new WaitForSeconds(0.5f);
            // The parent moves to targetPosition, tilts to DragValues.Angle and returns to
            // initialPosition. Each wait equals the previous tween's time, so the three tweens run
            // one after another instead of overlapping.
            iTween.MoveTo(transform.gameObject.transform.parent.gameObject, iTween.Hash("position", transform.gameObject.transform.parent.gameObject.GetComponent<PositionScr>().targetPosition, "time", 1f, "islocal", true, "easetype", iTween.EaseType.spring));
            MainScr.moveSounds();
            yield return new WaitForSeconds(1f);
            iTween.RotateTo(transform.gameObject.transform.parent.gameObject, iTween.Hash("z", transform.gameObject.transform.parent.gameObject.GetComponent<DragValues>().Angle, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));
            MainScr.effectSounds();
            yield return new WaitForSeconds(0.5f);
            iTween.MoveTo(transform.gameObject.transform.parent.gameObject, iTween.Hash("position", transform.gameObject.transform.parent.gameObject.GetComponent<PositionScr>().initialPosition, "time", 1f, "islocal", true, "easetype", iTween.EaseType.spring));
            MainScr.moveSounds();
            yield return new WaitForSeconds(1.0f);
            MainScr.PlaySceneComplete();
            yield return new WaitForSeconds(1.0f);
            // The popup slides to its PositionScr.targetPosition one second after the
            // scene-complete sound.
            iTween.MoveTo(GameObject.Find("popup"), iTween.Hash("position", GameObject.Find("popup").GetComponent<PositionScr>().targetPosition, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.spring));
            MainScr.moveSounds();


        }


        if (transform.gameObject.transform.name == "FireExtinguisher" && other.gameObject.transform.name == "Colly1")
        {
            // Both colliders are switched off so this pairing can fire only once.
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            GetComponent<BoxCollider>().enabled = false;
            Destroy(gameObject.GetComponent<Drag>());
            // The extinguisher is snapped straight to its target position instead of being tweened
            // there.
            gameObject.transform.localPosition = gameObject.GetComponent<PositionScr>().targetPosition;
            GameObject.Find("Colly1").transform.GetChild(0).gameObject.SetActive(false);
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.5f);
            // Press becomes clickable, and its first child is shown, half a second after the snap.
            GameObject.Find("Press").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("Press").transform.GetChild(0).gameObject.SetActive(true);



        }
        if (transform.gameObject.transform.name == "coll3" && other.gameObject.transform.tag == "Ingr")
        {

            // Switching off both colliders lets this trigger accept a single ingredient. A second
            // ingredient dropped later is ignored.
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            Destroy(other.gameObject.GetComponent<Drag>());
            GameObject.Find("coll3").transform.GetChild(0).gameObject.SetActive(false);
            iTween.ScaleTo(other.gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easetype", iTween.EaseType.linear));
            // The ingredient is snapped to DragValues.Pos and, after 0.2 s, rotated to
            // DragValues.Angle over 0.5 s.
            other.gameObject.transform.localPosition = other.gameObject.GetComponent<DragValues>().Pos;
            yield return new WaitForSeconds(0.2f);
            iTween.RotateTo(other.gameObject, iTween.Hash("z", other.gameObject.GetComponent<DragValues>().Angle, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));
            MainScr.effectSounds();

            yield return new WaitForSeconds(0.5f);
            // glue and foam get an interactive first child and are registered with MakeScr.ob.
            // Every other ingredient goes through the obj/obj2 path below.
            if (other.gameObject.transform.name == "glue" || other.gameObject.transform.name == "foam")
            {
                if (other.gameObject.transform.name == "glue")
                {
                    other.gameObject.transform.GetChild(0).gameObject.GetComponent<tk2dButton>().enabled = true;
                    other.gameObject.transform.GetChild(2).gameObject.SetActive(true);
                }
                else if (other.gameObject.transform.name == "foam")
                {
                    // Only foam waits an extra 0.5 s before its first grandchild is shown and its
                    // Rigidbody is removed.
                    yield return new WaitForSeconds(0.5f);
                    other.gameObject.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.SetActive(true);
                    Destroy(other.gameObject.GetComponent<Rigidbody>());
                }
                // Both glue and foam end here: the first child's collider is enabled and
                // MakeScr.ob points at the ingredient.
                other.gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
                GameObject.Find("Make").GetComponent<MakeScr>().ob = other.gameObject;
            }
            else
            {
                other.gameObject.GetComponent<DragValues>().obj2.SetActive(true);
                yield return new WaitForSeconds(0.5f);
                // The scale check is exact. When obj still has zero height, it is grown to 1 by 1
                // over 3 s and MoveBack follows. Any other height registers the ingredient and
                // sets flag instead.
                if (other.gameObject.GetComponent<DragValues>().obj.transform.localScale.y == 0)
                {
                    iTween.ScaleTo(other.gameObject.GetComponent<DragValues>().obj, iTween.Hash("x", 1f, "y", 1f, "time", 3f, "easetype", iTween.EaseType.linear));
                    yield return new WaitForSeconds(3f);
                    // The coroutine is started by name on MakeScr, so MoveBack must exist there
                    // and accept the ingredient. Because MakeScr owns it, it keeps running
                    // whatever happens to this component.
                    GameObject.Find("Make").GetComponent<MakeScr>().StartCoroutine("MoveBack", other.gameObject);
                }
                else
                {
                    GameObject.Find("Make").GetComponent<MakeScr>().ob = other.gameObject;
                    yield return new WaitForSeconds(0.2f);
                    // The 0.2 s wait means flag is raised only after MakeScr.ob has been set.
                    GameManager.Instance.flag = true;
                }
            }


        }

        if (transform.gameObject.transform.tag == "bottles2" && other.gameObject.transform.name == "collider1")
        {
            Destroy(gameObject.GetComponent<Drag>());
            gameObject.GetComponent<BoxCollider>().enabled = false;

            // ChangeOrder is switched off on this bottle and on its direct children only.
            // Grandchildren keep theirs.
            if (gameObject.GetComponent<ChangeOrder>() != null)
            {
                gameObject.GetComponent<ChangeOrder>().enabled = false;
                for (int x = 0; x < transform.gameObject.transform.childCount; x++)
                {
                    if (transform.gameObject.transform.GetChild(x).gameObject.GetComponent<ChangeOrder>() != null)
                    {
                        transform.gameObject.transform.GetChild(x).gameObject.GetComponent<ChangeOrder>().enabled = false;
                    }
                }

            }

            gameObject.transform.localPosition = gameObject.GetComponent<DragValues>().Pos;
            // Each poured bottle adds 0.33 to MakeScr.scl, which becomes the target height of
            // DragValues.obj below. Starting from 0, three pours give 0.33, 0.66 and 0.99.
            GameObject.Find("Make").GetComponent<MakeScr>().scl += 0.33f;
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easetype", iTween.EaseType.linear));
            GameObject.Find("mainbt").transform.GetChild(0).gameObject.SetActive(false);
            yield return new WaitForSeconds(0.2f);
            iTween.RotateTo(gameObject, iTween.Hash("z", gameObject.GetComponent<DragValues>().Angle, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));
            MainScr.effectSounds();
            yield return new WaitForSeconds(0.5f);

            gameObject.GetComponent<DragValues>().obj2.GetComponent<ParticleSystem>().Play();
            gameObject.GetComponent<DragValues>().obj2.GetComponent<AudioSource>().Play();

            yield return new WaitForSeconds(0.5f);
            // Width tweens to scl2 and height to scl over 2 s, in step with the particle effect
            // started just before.
            iTween.ScaleTo(gameObject.GetComponent<DragValues>().obj, iTween.Hash("x", GameObject.Find("Make").GetComponent<MakeScr>().scl2, "y", GameObject.Find("Make").GetComponent<MakeScr>().scl, "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear));
            // Only the bottle named bt2 also drains its first child to zero height over the same 2
            // s.
            if (transform.gameObject.transform.name == "bt2")
            {
                iTween.ScaleTo(transform.gameObject.transform.GetChild(0).gameObject, iTween.Hash("y", 0f, "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear));
            }
            // MainParty is indexed by ctr2, which must be a valid index. It is read again when
            // stopping, so ctr2 has to stay the same in between for the same effect to stop.
            GameObject.Find("Make").GetComponent<MakeScr>().MainParty[GameManager.Instance.ctr2].GetComponent<ParticleSystem>().Play();
            GameObject.Find("Make").GetComponent<MakeScr>().MainParty[GameManager.Instance.ctr2].GetComponent<AudioSource>().Play();

            yield return new WaitForSeconds(2f);
            gameObject.GetComponent<DragValues>().obj2.GetComponent<ParticleSystem>().Stop();
            gameObject.GetComponent<DragValues>().obj2.GetComponent<AudioSource>().Stop();


            yield return new WaitForSeconds(1f);
            iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // scl2 goes back to 1 after each pour, so a width set for one pour does not carry over
            // to the next.
            GameObject.Find("Make").GetComponent<MakeScr>().scl2 = 1f;
            GameObject.Find("Make").GetComponent<MakeScr>().MainParty[GameManager.Instance.ctr2].GetComponent<ParticleSystem>().Stop();
            GameObject.Find("Make").GetComponent<MakeScr>().MainParty[GameManager.Instance.ctr2].GetComponent<AudioSource>().Stop();



            yield return new WaitForSeconds(0.5f);
            iTween.MoveTo(gameObject, iTween.Hash("position", gameObject.GetComponent<PositionScr>().initialPosition, "time", 1f, "islocal", true, "easetype", iTween.EaseType.spring));
            MainScr.moveSounds();
            yield return new WaitForSeconds(1f);
            // The next step is chosen per bottle: MakeScr starts the coroutine named in
            // DragValues.funcName and receives this bottle as its argument.
            GameObject.Find("Make").GetComponent<MakeScr>().StartCoroutine(gameObject.GetComponent<DragValues>().funcName, gameObject);
        }

        if (transform.gameObject.transform.name == "slimeColl" && other.gameObject.tag == "Items")
        {
            // Any Items-tagged object touching slimeColl loses its collider and becomes visible.
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            other.gameObject.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (transform.gameObject.transform.name == "pick1" && other.gameObject.transform.name == "slimy1")
        {
            Destroy(this.gameObject.GetComponent<Drag>());
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            this.gameObject.GetComponent<SpriteRenderer>().enabled = false;

            // The pick is hidden and slimy1 is shown in its place. Neither can trigger again
            // because both colliders are off.
            other.GetComponent<BoxCollider>().enabled = false;
            other.GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("pick1").transform.GetChild(0).gameObject.SetActive(false);
            // The girl's sprites are swapped to the ones held on PlayWithSlime; expression index 1
            // requires g_exp to hold at least two sprites.
            GameObject.Find("play").GetComponent<PlayWithSlime>().girlleftup1.GetComponent<SpriteRenderer>().sprite = GameObject.Find("play").GetComponent<PlayWithSlime>().g_leftclose;
            GameObject.Find("play").GetComponent<PlayWithSlime>().girlrightup2.GetComponent<SpriteRenderer>().sprite = GameObject.Find("play").GetComponent<PlayWithSlime>().g_rightclose;
            GameObject.Find("play").GetComponent<PlayWithSlime>().GirlLips.GetComponent<SpriteRenderer>().sprite = GameObject.Find("play").GetComponent<PlayWithSlime>().g_exp[1];
            GameObject.Find("s1").GetComponent<AudioSource>().Play();
            GameObject.Find("GirlBtn").GetComponent<BoxCollider>().enabled = true;
            yield return new WaitForSeconds(1.0f);
            // After 1 s pick2 is enabled, which makes the pick2/slimy2 branch below reachable.
            GameObject.Find("pick2").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("pick2").transform.GetChild(0).gameObject.SetActive(true);
        }

        if (transform.gameObject.transform.name == "pick2" && other.gameObject.transform.name == "slimy2")
        {

            Destroy(this.gameObject.GetComponent<Drag>());
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            this.gameObject.GetComponent<SpriteRenderer>().enabled = false;

            other.GetComponent<BoxCollider>().enabled = false;
            other.GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("pick2").transform.GetChild(0).gameObject.SetActive(false);
            GameObject.Find("play").GetComponent<PlayWithSlime>().boyleftup1.GetComponent<SpriteRenderer>().sprite = GameObject.Find("play").GetComponent<PlayWithSlime>().b_leftclose;
            GameObject.Find("play").GetComponent<PlayWithSlime>().boyrightup2.GetComponent<SpriteRenderer>().sprite = GameObject.Find("play").GetComponent<PlayWithSlime>().b_rightclose;
            // The boy's sprites are swapped the same way; b_exp also needs at least two entries.
            GameObject.Find("play").GetComponent<PlayWithSlime>().BoyLips.GetComponent<SpriteRenderer>().sprite = GameObject.Find("play").GetComponent<PlayWithSlime>().b_exp[1];

            GameObject.Find("BoyBtn").GetComponent<BoxCollider>().enabled = true;
            yield return new WaitForSeconds(1.0f);
            // This branch closes the scene: the completion sound plays, then the next button
            // slides in.
            MainScr.PlaySceneComplete();

            yield return new WaitForSeconds(0.5f);
            Debug.Log("end!");
            iTween.MoveTo(GameObject.Find("next"), iTween.Hash("position", GameObject.Find("next").GetComponent<PositionScr>().targetPosition, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeInOutBack));
            MainScr.moveSounds();
        }


    }

}
