using UnityEngine;

/// <summary>
/// A power-up's settings; its child's TakeablePowerUp hands it to PowerUpManager.
/// </summary>
public class CustomizablePowerUp : MonoBehaviour
{
	public AudioClip pickUpSound;
}
