using System.Collections.Generic;

/// <summary>
/// One cell of the track, with the power-ups placed on it.
/// </summary>
public class AGCell
{
	public List<PowerUpObject> PowerUps = new List<PowerUpObject>();
}
