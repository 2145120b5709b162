using System.Collections.Generic;

/// <summary>
/// Holds the power-ups the player has picked up.
/// </summary>
public class PowerUpManager : Singleton<PowerUpManager>
{
	public List<CustomizablePowerUp> powerUps = new List<CustomizablePowerUp>();

	public void Add(CustomizablePowerUp powerUp)
	{
		powerUps.Add(powerUp);
	}
}
