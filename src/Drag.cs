/*
 * Makes a collider-backed object follow the mouse, and either returns it to its start point on
 * release or snaps it into a target slot when it is dragged inside a box. OnMouseDown stores the
 * grab offset and the start position in the shared GameManager, enables draw-order components and
 * swaps highlight children and sprites. OnMouseDrag moves the object each frame and tests its
 * local position against the DragValues box. When the object is inside the box, it snaps to
 * DragValues.Pos, destroys its own Drag component and starts the coroutine named by
 * DragValues.funcName on WashroomScr or MakeScr. OnMouseUp undoes the press-time visuals and moves
 * the object back to the stored position.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Unity sends the OnMouse callbacks used here only to objects with a collider, and
/// RequireComponent adds a BoxCollider if the object has none.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    /// <summary>
    /// Only read, never assigned in this class, so its z keeps the default of zero and serves as
    /// the depth passed to ScreenToWorldPoint.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// World-space gap between the object's position and the mouse point at press time, added back
    /// during the drag so the object keeps the spot where it was grabbed.
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// The three events are raised on press, on each drag frame while OnDrag is false, and on
    /// release, before the object-specific handling in each callback.
    /// </summary>
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    /// <summary>
    /// While true, OnMouseDrag neither moves the object, raises ActionMoveEvent nor runs the
    /// placement checks; press and release handling still run.
    /// </summary>
    public bool OnDrag = false;

    private void OnMouseDown()
    {
        MainScr.ClickSounds();
        // Example: object at (2,1) and mouse at world (1.5,1) gives an offset of (0.5,0), so
        // moving the mouse to (3,2) later puts the object at (3.5,2).
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // This is one slot on the GameManager singleton, so it holds the start position of
        // whichever object was pressed last; OnMouseUp reads it back.
        GameManager.Instance.is_old_position = gameObject.transform.position;
        
        // Null-checked because the event has no subscribers until another script adds one.
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }

        // Children are only checked when the pressed object has its own ChangeOrder; a child with
        // ChangeOrder under a parent without one stays as it was.
        if (gameObject.GetComponent<ChangeOrder>() != null)
        {
            gameObject.GetComponent<ChangeOrder>().enabled = true;
            
            // Only direct children are visited, not deeper descendants.
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                if (gameObject.transform.GetChild(i).gameObject.GetComponent<ChangeOrder>() != null)
                {
                    gameObject.transform.GetChild(i).gameObject.GetComponent<ChangeOrder>().enabled = true;
                }
            }
        }
        
        // None of these checks use else, so one object can match several, for example a tag branch
        // and a name branch.
        if (gameObject.transform.tag == "Items")
        {
            // Child 0 is hidden on press and shown again in OnMouseUp, so the object needs at
            // least one child.
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            // GameObject.Find returns only active objects, so "bagupper" and the other named
            // objects must be active in the scene or the chained call throws.
            GameObject.Find("bagupper").transform.GetChild(0).gameObject.SetActive(true);
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 60;
        }

        if (gameObject.transform.tag == "bottles")
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            GameObject.Find("mainbottle").transform.GetChild(0).gameObject.SetActive(true);
        }

        // "capy" is matched by name rather than tag and gets the same hint swap as "bottles", plus
        // a rotation to zero while it is held; OnMouseUp rotates it back to DragValues.Angle.
        if (gameObject.transform.name == "capy")
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            GameObject.Find("mainbottle").transform.GetChild(0).gameObject.SetActive(true);
            // Rotates in local space over 0.1 seconds, so the held object is upright while it
            // moves.
            iTween.RotateTo(gameObject,         iTween.Hash("z", 0, "islocal", true, "time",  0.1f, "easetype", iTween.EaseType.linear));
        }

        if (gameObject.transform.name == "solutionbottle")
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            GameObject.Find("hands").transform.GetChild(0).gameObject.SetActive(true);
        }

        // The shower's child at index 2 carries the ParticleSystem and AudioSource that run only
        // while the shower is held; OnMouseUp stops both.
        if (gameObject.transform.name == "shower")
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            iTween.RotateTo(gameObject, iTween.Hash("z", 0, "islocal", true, "time", 0.1f, "easetype", iTween.EaseType.linear));
            // GetChild(2) requires at least three children.
            gameObject.transform.GetChild(2).gameObject.GetComponent<ParticleSystem>().Play();
            gameObject.transform.GetChild(2).gameObject.GetComponent<AudioSource>().Play();
        }

        // Resets to unit scale in 0.1 seconds; on release, OnMouseUp starts a looping ping-pong
        // scale between (0.8,1.2).
        if (gameObject.transform.name == "FireExtinguisher")
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easetype", iTween.EaseType.linear));
            GameObject.Find("Colly1").transform.GetChild(0).gameObject.SetActive(true);
        }

        // Every "Ingr" object resets its scale and shows the "coll3" target hint, and the one
        // named "color" also swaps to the held sprite from MakeScr.
        if (gameObject.transform.tag == "Ingr")
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easetype", iTween.EaseType.linear));
            GameObject.Find("coll3").transform.GetChild(0).gameObject.SetActive(true);

            // On release this sprite is switched back to MakeScr.color1.
            if (gameObject.transform.name == "color")
            {
               gameObject.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Make").GetComponent<MakeScr>().color2;
            }
        }

        if (gameObject.transform.name == "spoon")
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easetype", iTween.EaseType.linear));
            GameObject.Find("coll3").transform.GetChild(0).gameObject.SetActive(true);
            gameObject.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Make").GetComponent<MakeScr>().spoon1;
        }

        // Hides MakeScr.rnd and plays the spoon's own sound while it is held; OnMouseUp reverses
        // both.
        if (gameObject.transform.name == "spoon2")
        {
            GameObject.Find("Make").GetComponent<MakeScr>().rnd.SetActive(false);
            gameObject.GetComponent<AudioSource>().Play();
        }

        // Swaps to container2 and shows MakeScr.mask while held; OnMouseUp restores container1 and
        // hides the mask.
        if (gameObject.transform.name == "cont1")
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            GameObject.Find("mould").transform.GetChild(0).gameObject.SetActive(true);
            gameObject.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Make").GetComponent<MakeScr>().container2;
            GameObject.Find("Make").GetComponent<MakeScr>().mask.SetActive(true);
        }

        if (gameObject.transform.tag == "bottles2")
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easetype", iTween.EaseType.linear));
            GameObject.Find("mainbt").transform.GetChild(0).gameObject.SetActive(true);
        }

        // potionBottle hides its child at index 2 rather than 0, and release shows it again.
        if (gameObject.transform.name == "potionBottle")
        {
            gameObject.transform.GetChild(2).gameObject.SetActive(false);
            GameObject.Find("mould").transform.GetChild(0).gameObject.SetActive(true);
        }

        // "pick1" and "pick2" toggle the girl's or boy's raised-hand and lowered-hand objects on
        // PlayWithSlime while held.
        if (gameObject.transform.name == "pick1")
        {
            GameObject.Find("pick1").transform.GetChild(0).gameObject.SetActive(false);
            GameObject.Find("play").GetComponent<PlayWithSlime>().GirlDownHands.SetActive(false);
            GameObject.Find("play").GetComponent<PlayWithSlime>().GirlUpHands.SetActive(true);
        }

        if (gameObject.transform.name == "pick2")
        {
            GameObject.Find("pick2").transform.GetChild(0).gameObject.SetActive(false);
            GameObject.Find("play").GetComponent<PlayWithSlime>().BoyDownHands.SetActive(false);
            GameObject.Find("play").GetComponent<PlayWithSlime>().BoyUpHands.SetActive(true);
        }
    }


    /// <summary>
    /// Called every frame while the button stays down after a press on this collider; each
    /// placement block below tests the current local position after the move.
    /// </summary>
    private void OnMouseDrag()
    {
        // When OnDrag is false, the object follows the mouse.
        if(!OnDrag){
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z); // position at screen
            // Adds the press-time offset to the current mouse world point, so the grab point stays
            // under the cursor.
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
            transform.position = curPosition;

            if (ActionMoveEvent != null)
            {
                ActionMoveEvent();
            }
            // Bottles and "capy" are placed when their local position lies strictly inside the
            // DragValues box: x between xG and xL, y between yG and yL.
            if (gameObject.transform.tag == "bottles" || gameObject.transform.name == "capy")
            {
                // Example: with xG=-1, xL=1, yG=-0.5 and yL=0.5, a local position of (0.3,0.2)
                // passes all four checks, while x=1 exactly fails because the comparisons are
                // strict.
                if (gameObject.transform.localPosition.x > gameObject.GetComponent<DragValues>().xG)
                {
                    if (gameObject.transform.localPosition.x < gameObject.GetComponent<DragValues>().xL)
                    {
                        if (gameObject.transform.localPosition.y > gameObject.GetComponent<DragValues>().yG)
                        {
                            if (gameObject.transform.localPosition.y < gameObject.GetComponent<DragValues>().yL)
                            {
                                // Destroy takes effect at the end of the frame, so the rest of
                                // this block still runs; from the next frame on, this object no
                                // longer responds to the mouse.
                                Destroy(gameObject.GetComponent<Drag>());

                                // Turns off the same ChangeOrder components that OnMouseDown
                                // enabled, because placement ends the drag without the usual
                                // release handling.
                                if (gameObject.GetComponent<ChangeOrder>() != null)
                                {
                                    gameObject.GetComponent<ChangeOrder>().enabled = false;
                            
                                    for (int i = 0; i < gameObject.transform.childCount; i++)
                                    {
                                        if (gameObject.transform.GetChild(i).gameObject.GetComponent<ChangeOrder>() != null)
                                        {
                                            gameObject.transform.GetChild(i).gameObject.GetComponent<ChangeOrder>().enabled = false;
                                        }
                                    }
                                }
                                
                                // Snaps to the fixed slot position in local space, replacing the
                                // mouse-driven position.
                                gameObject.transform.localPosition = gameObject.GetComponent<DragValues>().Pos;
                                gameObject.transform.GetChild(0).gameObject.SetActive(false);
                                GameObject.Find("mainbottle").transform.GetChild(0).gameObject.SetActive(false);
                                // Starts the coroutine named by DragValues.funcName on the "ws"
                                // WashroomScr, passing the bottle as its argument; because it runs
                                // on that other component, it keeps going after this Drag is
                                // destroyed.
                                GameObject.Find("ws").GetComponent<WashroomScr>().StartCoroutine(gameObject.GetComponent<DragValues>().funcName, gameObject);
                            }
                        }
                    }
                }
            }

            // Same box test, but hides the "hands" hint, and ChangeOrder is left as OnMouseDown
            // set it.
            if (gameObject.transform.name == "solutionbottle")
            {
                if (gameObject.transform.localPosition.x > gameObject.GetComponent<DragValues>().xG)
                {
                    if (gameObject.transform.localPosition.x < gameObject.GetComponent<DragValues>().xL)
                    {
                        if (gameObject.transform.localPosition.y > gameObject.GetComponent<DragValues>().yG)
                        {
                            if (gameObject.transform.localPosition.y < gameObject.GetComponent<DragValues>().yL)
                            {
                                Destroy(gameObject.GetComponent<Drag>());
                                gameObject.transform.localPosition = gameObject.GetComponent<DragValues>().Pos;
                                gameObject.transform.GetChild(0).gameObject.SetActive(false);
                                GameObject.Find("hands").transform.GetChild(0).gameObject.SetActive(false);
                                // Runs the named coroutine on WashroomScr with this object as the
                                // argument, as the bottle branch does.
                                GameObject.Find("ws").GetComponent<WashroomScr>().StartCoroutine(gameObject.GetComponent<DragValues>().funcName, gameObject);
                            }
                        }
                    }
                }
            }

            // On placement the spoon returns to unit scale, hides the "coll3" hint and starts a
            // MakeScr coroutine by name without passing the spoon.
            if (gameObject.transform.name == "spoon")
            {
                if (gameObject.transform.localPosition.x > gameObject.GetComponent<DragValues>().xG)
                {
                    if (gameObject.transform.localPosition.x < gameObject.GetComponent<DragValues>().xL)
                    {
                        if (gameObject.transform.localPosition.y > gameObject.GetComponent<DragValues>().yG)
                        {
                            if (gameObject.transform.localPosition.y < gameObject.GetComponent<DragValues>().yL)
                            {
                                Destroy(gameObject.GetComponent<Drag>());
                                gameObject.transform.localPosition = gameObject.GetComponent<DragValues>().Pos;
                                // Also resets the scale, since OnMouseUp's scale handling for the
                                // spoon does not run once its Drag is gone.
                                iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easetype", iTween.EaseType.linear));
                                GameObject.Find("coll3").transform.GetChild(0).gameObject.SetActive(false);
                                // This overload passes no argument, so the named MakeScr coroutine
                                // must take no parameter.
                                GameObject.Find("Make").GetComponent<MakeScr>().StartCoroutine(gameObject.GetComponent<DragValues>().funcName);
                            }
                        }
                    }
                }
            }

            // spoon2 is never placed; it is kept inside a rectangle while it is stirred, and every
            // frame it moves can drive MakeScr's mixing coroutines.
            if (gameObject.transform.name == "spoon2")
            {
                // Here xG and yG act as upper limits and xL and yL as lower limits; for example,
                // with xG=2, x=3 is pulled back to 2.
                if(gameObject.transform.localPosition.x>gameObject.GetComponent<DragValues>().xG){
                    gameObject.transform.localPosition = new Vector2(gameObject.GetComponent<DragValues>().xG, gameObject.transform.localPosition.y);
                }

                if(gameObject.transform.localPosition.x<gameObject.GetComponent<DragValues>().xL){
                    gameObject.transform.localPosition = new Vector2(gameObject.GetComponent<DragValues>().xL, gameObject.transform.localPosition.y);
                }

                if(gameObject.transform.localPosition.y>gameObject.GetComponent<DragValues>().yG){
                    gameObject.transform.localPosition = new Vector2(gameObject.transform.localPosition.x, gameObject.GetComponent<DragValues>().yG);
                }

                if(gameObject.transform.localPosition.y<gameObject.GetComponent<DragValues>().yL){
                    gameObject.transform.localPosition = new Vector2(gameObject.transform.localPosition.x, gameObject.GetComponent<DragValues>().yL);
                }

                // Unity sets hasChanged whenever the transform is modified, and the position
                // assignment above does so on every drag frame, so this normally runs each frame
                // while the spoon moves.
                if (gameObject.transform.hasChanged)
                {
                    // While GameManager.ct is zero, DisableIng is started again on every
                    // qualifying frame; otherwise ChangeAnima starts once per true value of flg,
                    // because flg is cleared right after.
                    if (GameManager.Instance.ct == 0)
                    {
                        GameObject.Find("Make").GetComponent<MakeScr>().StartCoroutine("DisableIng");
                    }
                    else if (GameManager.Instance.flg == true)
                    {
                        GameObject.Find("Make").GetComponent<MakeScr>().StartCoroutine("ChangeAnima");
                        GameManager.Instance.flg = false;
                    }
                    // Cleared so the next frame only reacts if the transform is modified again.
                    gameObject.transform.hasChanged = false;
                }
            }

            // On placement the container snaps, hides both hints, keeps the mask shown and passes
            // itself to the named MakeScr coroutine.
            if (gameObject.transform.name == "cont1")
            {
                if (gameObject.transform.localPosition.x > gameObject.GetComponent<DragValues>().xG)
                {
                    if (gameObject.transform.localPosition.x < gameObject.GetComponent<DragValues>().xL)
                    {
                        if (gameObject.transform.localPosition.y > gameObject.GetComponent<DragValues>().yG)
                        {
                            if (gameObject.transform.localPosition.y < gameObject.GetComponent<DragValues>().yL)
                            {
                                Destroy(gameObject.GetComponent<Drag>());
                                gameObject.transform.localPosition = gameObject.GetComponent<DragValues>().Pos;
                                gameObject.transform.GetChild(0).gameObject.SetActive(false);
                                GameObject.Find("mould").transform.GetChild(0).gameObject.SetActive(false);
                                GameObject.Find("Make").GetComponent<MakeScr>().mask.SetActive(true);
                                // Unlike the spoon branch, this call passes the container as the
                                // coroutine's argument.
                                GameObject.Find("Make").GetComponent<MakeScr>().StartCoroutine(gameObject.GetComponent<DragValues>().funcName, gameObject);
                            }
                        }
                    }
                }
            }
            
            // potionBottle uses the same box test and, like the bottles, turns off its ChangeOrder
            // components when it is placed.
            if (gameObject.transform.name == "potionBottle")
            {
                if (gameObject.transform.localPosition.x > gameObject.GetComponent<DragValues>().xG)
                {
                    if (gameObject.transform.localPosition.x < gameObject.GetComponent<DragValues>().xL)
                    {
                        if (gameObject.transform.localPosition.y > gameObject.GetComponent<DragValues>().yG)
                        {
                            if (gameObject.transform.localPosition.y < gameObject.GetComponent<DragValues>().yL)
                            {
                                Destroy(gameObject.GetComponent<Drag>());
                                gameObject.transform.localPosition = gameObject.GetComponent<DragValues>().Pos;
                                // Hides child index 2, the same child OnMouseDown hid.
                                gameObject.transform.GetChild(2).gameObject.SetActive(false);
                                GameObject.Find("mould").transform.GetChild(0).gameObject.SetActive(false);
                                
                                // Only checks children when the root has ChangeOrder, which
                                // matches the enabling step in OnMouseDown.
                                if (gameObject.GetComponent<ChangeOrder>() != null)
                                {
                                    gameObject.GetComponent<ChangeOrder>().enabled = false;
                            
                                    for (int i = 0; i < gameObject.transform.childCount; i++)
                                    {
                                        if (gameObject.transform.GetChild(i).gameObject.GetComponent<ChangeOrder>() != null)
                                        {
                                            gameObject.transform.GetChild(i).gameObject.GetComponent<ChangeOrder>().enabled = false;
                                        }
                                    }
                                }
                                
                                // Passes the bottle to the named MakeScr coroutine, which runs on
                                // the "Make" object.
                                GameObject.Find("Make").GetComponent<MakeScr>().StartCoroutine(gameObject.GetComponent<DragValues>().funcName, gameObject);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs when the button is released after a press on this collider; it restores the press-time
    /// visuals and puts the object back at the stored start position.
    /// </summary>
    private void OnMouseUp()
    {
        // Makes the cursor visible again on every release, whatever object was dragged.
        Cursor.visible = true;
        // Moves the object back to the position recorded on press, so an object released outside
        // its target box returns to where it started.
        gameObject.transform.position = GameManager.Instance.is_old_position;
        // Raised after the position reset, so subscribers see the object back at its start
        // position.
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        
        // Mirrors OnMouseDown: the root and its direct children with ChangeOrder are disabled
        // again.
        if (gameObject.GetComponent<ChangeOrder>() != null)
        {
            gameObject.GetComponent<ChangeOrder>().enabled = false;
            
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                if (gameObject.transform.GetChild(i).gameObject.GetComponent<ChangeOrder>() != null)
                {
                    gameObject.transform.GetChild(i).gameObject.GetComponent<ChangeOrder>().enabled = false;
                }
            }
        }
        
        // Restores child 0 and drops the sorting order from 60 back to 3, so the item no longer
        // draws above the bag.
        if (gameObject.transform.tag == "Items")
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            GameObject.Find("bagupper").transform.GetChild(0).gameObject.SetActive(false);
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = 3;
        }

        if (gameObject.transform.tag == "bottles")
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            GameObject.Find("mainbottle").transform.GetChild(0).gameObject.SetActive(false);
        }

        // Rotates back to the angle stored in DragValues over 0.1 seconds, so "capy" needs a
        // DragValues component even if it is never placed.
        if (gameObject.transform.name == "capy")
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            GameObject.Find("mainbottle").transform.GetChild(0).gameObject.SetActive(false);
            iTween.RotateTo(gameObject,         iTween.Hash("z", gameObject.GetComponent<DragValues>().Angle, "islocal", true, "time",  0.1f, "easetype", iTween.EaseType.linear));
        }

        if (gameObject.transform.name == "solutionbottle")
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            GameObject.Find("hands").transform.GetChild(0).gameObject.SetActive(false);
        }

        // Restores the resting angle and stops the particles and sound that the press started on
        // child index 2.
        if (gameObject.transform.name == "shower")
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            iTween.RotateTo(gameObject, iTween.Hash("z", gameObject.GetComponent<DragValues>().Angle, "islocal", true, "time", 0.1f, "easetype", iTween.EaseType.linear));
            gameObject.transform.GetChild(2).gameObject.GetComponent<ParticleSystem>().Stop();
            gameObject.transform.GetChild(2).gameObject.GetComponent<AudioSource>().Stop();
        }

        // Leaves a looping ping-pong scale between (0.8,1.2) and its current scale, taking 0.5
        // seconds per half cycle, as an idle pulse.
        if (gameObject.transform.name == "FireExtinguisher")
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", .8f, "y", 1.2f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
            GameObject.Find("Colly1").transform.GetChild(0).gameObject.SetActive(false);
        }

        // Every "Ingr" object pulses between (0.9,1.1) over one second per half cycle, and the
        // "color" object goes back to color1.
        if (gameObject.transform.tag == "Ingr")
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", .9f, "y", 1.1f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
            GameObject.Find("coll3").transform.GetChild(0).gameObject.SetActive(false);

            if (gameObject.transform.name == "color")
            {
               gameObject.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Make").GetComponent<MakeScr>().color1;
            }
        }

        if (gameObject.transform.name == "spoon")
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", .9f, "y", 1.1f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
            GameObject.Find("coll3").transform.GetChild(0).gameObject.SetActive(false);
            gameObject.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Make").GetComponent<MakeScr>().spIcon;
        }

        // Shows MakeScr.rnd again, sets flg2 on GameManager, resets "mixtr" to unit scale and
        // stops the stirring sound.
        if (gameObject.transform.name == "spoon2")
        {
            GameObject.Find("Make").GetComponent<MakeScr>().rnd.SetActive(true);
            // Set on every spoon2 release; nothing in this class reads it.
            GameManager.Instance.flg2 = true;
            iTween.ScaleTo(GameObject.Find("mixtr"), iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easetype", iTween.EaseType.linear));
            gameObject.GetComponent<AudioSource>().Stop();
        }

        // Reverses the container's press state: child 0 shown, mould hint hidden, sprite back to
        // container1 and mask hidden.
        if (gameObject.transform.name == "cont1")
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            GameObject.Find("mould").transform.GetChild(0).gameObject.SetActive(false);
            gameObject.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Make").GetComponent<MakeScr>().container1;
            GameObject.Find("Make").GetComponent<MakeScr>().mask.SetActive(false);
        }

        // "bottles2" objects go back to a looping pulse between (1.2,0.8) and hide the "mainbt"
        // hint.
        if (gameObject.transform.tag == "bottles2")
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1.2f, "y", .8f, "time", .5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
            GameObject.Find("mainbt").transform.GetChild(0).gameObject.SetActive(false);
        }

        // Shows child index 2 again, undoing OnMouseDown.
        if (gameObject.transform.name == "potionBottle")
        {
            gameObject.transform.GetChild(2).gameObject.SetActive(true);
            GameObject.Find("mould").transform.GetChild(0).gameObject.SetActive(false);
        }
        
        // Puts the hands back down: the lowered-hand object is shown and the raised-hand object
        // hidden for the girl ("pick1") or the boy ("pick2").
        if (gameObject.transform.name == "pick1")
        {
            GameObject.Find("pick1").transform.GetChild(0).gameObject.SetActive(true);
            GameObject.Find("play").GetComponent<PlayWithSlime>().GirlDownHands.SetActive(true);
            GameObject.Find("play").GetComponent<PlayWithSlime>().GirlUpHands.SetActive(false);
        }

        if (gameObject.transform.name == "pick2")
        {
            GameObject.Find("pick2").transform.GetChild(0).gameObject.SetActive(true);
            GameObject.Find("play").GetComponent<PlayWithSlime>().BoyDownHands.SetActive(true);
            GameObject.Find("play").GetComponent<PlayWithSlime>().BoyUpHands.SetActive(false);
        }
    }
}
