/*
 * Runs the cupboard step. On start it shows a speech bubble and sets GameManager.Instance.ctr to
 * 1. ActiveBox uses that counter to light door "d"+ctr or, once ctr reaches 7, to bring in the
 * next button and finish the scene. OpenDoor reveals the contents object named by a door's number.
 * ColliderScr reads pos1 and pos2 when it animates a collected item into place, and next and back
 * load build indexes 4 and 2.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class CupboardScr : MonoBehaviour
{
    public GameObject text2;
    public Vector3 pos1;
    public Vector3 pos2;
    void Start()
    {
        StartCoroutine("ShowPopup");
        // The count starts at 1 so the first door lit is d1. ColliderScr adds one per collected
        // item.
        GameManager.Instance.ctr = 1;
    }
    IEnumerator ShowPopup()
    {
        yield return new WaitForSeconds(1f);
        iTween.ScaleTo(GameObject.Find("bubble"), iTween.Hash("x", 1.1f, "y", 1.1f, "time", 1f, "easetype", iTween.EaseType.linear));
        GameObject.Find("bubble").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1.2f);
        // text2 appears only after the bubble has finished its 1 s grow.
        text2.SetActive(true);
    }
    IEnumerator HidePopup()
    {

        yield return new WaitForSeconds(2f);
        text2.SetActive(false);
        iTween.ScaleTo(GameObject.Find("bubble"), iTween.Hash("x", 0f, "y", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
        // Hiding the bubble also lights the current door, so the door sequence can start from
        // here.
        ActiveBox();
    }
    public void ActiveBox()
    {
        // ctr values 1 to 6 light doors d1 to d6. At 7 or above the step ends.
        if (GameManager.Instance.ctr < 7)
        {
            GameObject.Find("d" + GameManager.Instance.ctr).GetComponent<Animator>().enabled = true;
            GameObject.Find("d" + GameManager.Instance.ctr).GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("d" + GameManager.Instance.ctr).GetComponent<AudioSource>().Play();
        }
        else
        {
            Debug.Log("All Collected!");
            iTween.MoveTo(GameObject.Find("next"), iTween.Hash("position", GameObject.Find("next").GetComponent<PositionScr>().targetPosition, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeInOutBack));
            MainScr.moveSounds();
            MainScr.PlaySceneComplete();

        }
    }
    /// <summary>
    /// x selects both the door "d"+x and its contents object, which is named by the bare number.
    /// </summary>
    IEnumerator OpenDoor(int x)
    {
        GameObject.Find("d" + x).GetComponent<AudioSource>().Stop();
        GameObject.Find("d" + x).GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("d" + x).GetComponent<Animator>().enabled = false;
        GameObject.Find("d" + x).GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("d" + x).transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(0.5f);

        // Contents with exactly two children have only their second child made clickable.
        // Otherwise the object's own collider and its first child are enabled.
        if (GameObject.Find(x.ToString()).transform.childCount == 2)
        {
            GameObject.Find(x.ToString()).transform.GetChild(1).gameObject.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            GameObject.Find(x.ToString()).GetComponent<BoxCollider>().enabled = true;
            GameObject.Find(x.ToString()).transform.GetChild(0).gameObject.SetActive(true);
        }

    }



    public void next()
    {
        SceneManager.LoadScene(4);
    }
    public void back()
    {
        SceneManager.LoadScene(2);
    }

    void Update()
    {

    }
}
