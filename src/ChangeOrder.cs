/*
 * Sets the sprite's sorting order to OrderOnDown while the component is enabled and to OrderOnUp
 * once it is disabled.
 */
using UnityEngine;

public class ChangeOrder : MonoBehaviour
{

	public int OrderOnDown;
	public int OrderOnUp;
	void Start()
	{

	}
    void OnEnable()
    {
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = OrderOnDown;
    }
    void OnDisable()
    {
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = OrderOnUp;
    }
	// Update is called once per frame
	void Update()
	{
	}
}
