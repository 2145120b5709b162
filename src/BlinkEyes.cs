/*
 * Swaps a SpriteRenderer between the open and close sprites in a coroutine loop that starts on
 * enable unless OnOffOnClick is set. The loop keeps the open sprite for onOffAfterTime plus 0.3 s
 * and the closed one for 0.3 s. It ends once GameManager.Instance.Close is true, which OnDisable
 * sets before stopping all coroutines.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;


public class BlinkEyes : MonoBehaviour
{
    
    public bool onOffRandomly = false;

    public float minRange = 0.2f;
    public float maxRange = 0.8f;
    public float onOffAfterTime = 1f;

    public Sprite open;
    public Sprite close;
    public bool OnOffOnClick = false;
    void Start()
    {
        GameManager.Instance.Close = false;
    }
    private void OnEnable()
    {
        if (onOffRandomly)
        {
            // With the default range this picks a new open-hold time between 0.2 and 0.8 s each
            // time the object is enabled.
            onOffAfterTime = Random.Range(minRange, maxRange);
        }
        if (!OnOffOnClick)
        {
            GameManager.Instance.Close = false;
			StartCoroutine(Blink());
        }
    }

    private IEnumerator Blink()
    {             
        while (true)
        {
            if (gameObject.GetComponent<SpriteRenderer>() != null)
            {
                if (gameObject.GetComponent<SpriteRenderer>().sprite == open)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = close;

                }

                else
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = open;

                    yield return new WaitForSeconds(onOffAfterTime);
                }
            }
			yield return new WaitForSeconds(0.3f);
            if (GameManager.Instance.Close)
            {
                break;
            }
        }
    }
    private void OnDisable()
    {
        GameManager.Instance.Close = true;
		StopAllCoroutines();

    }
    
    void Update()
    {

    }



}
