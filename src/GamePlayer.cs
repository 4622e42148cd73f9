using UnityEngine;

/// <summary>
/// The player's character: owns the run's power-ups and updates them while the game is playing.
/// </summary>
public class GamePlayer : MonoBehaviour
{
	public static GameObject PlayerOb;
	/// <summary>
	/// The body's first texture, which the shield's flashing restores.
	/// </summary>
	public static Texture FirstMaterial;

	public MagnetController Magnet;
	public PlayerPowerups Powerups = new PlayerPowerups();

	void Start()
	{
		PlayerOb = gameObject;
		// The body sits four children down, where PlayerPowerups looks for it.
		SkinnedMeshRenderer body = transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>();
		FirstMaterial = body.material.mainTexture;
		Powerups.Start(Magnet, body.materials);
	}

	void Update()
	{
		if (TempData.GameState == GameState.Playing)
		{
			Powerups.UpdatePowerups(Time.deltaTime);
			Powerups.UpdatePowerUpCollisions(transform.position);
		}
	}
}
