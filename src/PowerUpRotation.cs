/*
 * Spins the object about its local z axis every frame at rotationSpeed degrees per second, in the
 * opposite direction when reverse is set; both values can be changed at runtime through the
 * setters.
 */
using UnityEngine;

public class PowerUpRotation : MonoBehaviour
{
	#region Script Vars
	public bool reverse;
	public float rotationSpeed = 99;
	#endregion

	#region Methods
	
	// Update is called once per frame
	void Update ()
	{
		if (reverse) {
			transform.Rotate (new Vector3 (0, 0, -1) * Time.deltaTime * rotationSpeed);
		} else {
			transform.Rotate (new Vector3 (0, 0, 1) * Time.deltaTime * rotationSpeed);
		}
	}
	
	public void SetRotationSpeed (float speed)
	{
		rotationSpeed = speed;
	}
	
	public void SetReverse (bool reverse)
	{
		this.reverse = reverse;
	}
	#endregion
}
