/*
 * Removes its own GameObject 1.5 seconds after Start begins a coroutine by name.
 */
using UnityEngine;
using System.Collections;

public class DestroyObject : MonoBehaviour
{

    void Start()
    {
        StartCoroutine("DestroyObj");
    }

    IEnumerator DestroyObj()
    {
        yield return new WaitForSeconds(1.5f);
        Destroy(gameObject);
    }

    void Update()
    {

    }
}
