/*
 * Ends an Animator-driven step and hands control on according to which object finished. The cap
 * runs a timed sequence: it shows the liquid, stops a particle effect, and rotates and springs the
 * solution bottle back to its initial position. The hands objects re-enable the boy or girl button
 * instead. The cap sequence lasts 2.3 s in total and ends by starting the hands animation
 * coroutine on the ws object's WashroomScr.
 */
using UnityEngine;
using System.Collections;

public class AnimationEvent : MonoBehaviour
{

    public void EndAnimation()
    {
        // Turning the Animator off freezes the object at its last pose; the coroutine started
        // below still runs.
        GetComponent<Animator>().enabled = false;
        if (gameObject.transform.name == "cap")
            StartCoroutine("StopPar");
        if (gameObject.transform.name == "hands2")
            GameObject.Find("BoyBtn").GetComponent<tk2dButton>().enabled=true;
        
        if (gameObject.transform.name == "hands")
            GameObject.Find("GirlBtn").GetComponent<tk2dButton>().enabled = true;
    }
    IEnumerator StopPar()
    {
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("liq").GetComponent<SpriteRenderer>().enabled = true;
		yield return new WaitForSeconds(0.1f);
        GameObject.Find("cap").transform.GetChild(2).gameObject.GetComponent<ParticleSystem>().Stop();
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(GameObject.Find("solutionbottle"),iTween.Hash("z",0f,"islocal",true,"time",0.5f,"easetype",iTween.EaseType.linear));
		MainScr.effectSounds();
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(GameObject.Find("solutionbottle"), iTween.Hash("position",GameObject.Find("solutionbottle").GetComponent<PositionScr>().initialPosition, "time", 1f, "islocal", true, "easetype", iTween.EaseType.spring));
		MainScr.moveSounds();
		yield return new WaitForSeconds(1f);
		GameObject.Find("ws").GetComponent<WashroomScr>().StartCoroutine("StarthandsAnimation");
    }
}
