/*
 * Lets a Player-tagged collider pick up the parent power-up: it registers the parent's
 * CustomizablePowerUp with the PowerUpManager, plays its optional pickup sound at this spot, then
 * destroys the parent.
 */
using UnityEngine;

public class TakeablePowerUp : MonoBehaviour
{
	private CustomizablePowerUp customPowerUp;

	private void Start()
	{
		customPowerUp = transform.parent.gameObject.GetComponent<CustomizablePowerUp>();
	}

	#region Methods
	void OnTriggerEnter (Collider collider)
	{
		if (collider.tag == "Player") {
			// Add PowerUp
			Singleton <PowerUpManager>.Instance.Add (customPowerUp);
            if(customPowerUp.pickUpSound != null)
			    AudioSource.PlayClipAtPoint (customPowerUp.pickUpSound, transform.position);
			Destroy (transform.parent.gameObject);
		}
	}
	#endregion
}
