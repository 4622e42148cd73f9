/*
 * Runs the timed power-up state once per frame and applies pickups the player touches. Start
 * stores the magnet controller and character materials. UpdatePowerups counts down timers kept in
 * the shared static TempData and undoes each effect when its timer runs out.
 * UpdatePowerUpCollisions tests the current cell's power-ups by distance and sets those timers
 * from SaveData duration tables. StartShield begins invincibility, which UpdatePowerups later
 * flashes and clears through the "_Blending" material property.
 */
using UnityEngine;

public class PlayerPowerups
{
	/// <summary>
	/// A DoubleJump pickup sets this to true. It is cleared on any frame where
	/// DoubleJumpTimeRemaining is not positive, and also by Start.
	/// </summary>
	public bool CanDoubleJump = false;
	private GameObject playerObject = null;
	private MagnetController magnetController = null;
	private Material[] characterMaterials = null;

	
	/// <summary>
	/// Start must run before UpdatePowerups, which uses magnetController when the magnet timer
	/// expires and loops over characterMaterials while invincibility ends.
	/// </summary>
	public void Start( MagnetController magnetController, Material[] characterMaterials )
	{
		this.characterMaterials = characterMaterials;
		this.magnetController = magnetController;

		// reset variables that could get left over
		CanDoubleJump = false;
	}
				
	// Update is called once per frame
	public void UpdatePowerups ( float dT )
	{
		// A coin sprint starts when collected coins reach the current threshold and no sprint is
		// running. The threshold then steps 200→500→800→1200; any other value, such as 1200, stays
		// as it is.
		if( TempData.CoinSprint >= TempData.CoinSprintValue && !TempData.CoinSprintEnabled)
		{
			TempData.CoinSprintEnabled = true;
			
			if(TempData.CurrentSubTheme == enCellSubTheme.Tutorial)
			{
				TempData.CurrentSubTheme = enCellSubTheme.Default;
			}

			csGranRun.Instance.ShowRainbow();
			
			// update the bar
			if(TempData.CoinSprintValue == 200)
			{
				TempData.CoinSprintValue = 500;
			}
			else if(TempData.CoinSprintValue == 500)
			{
				TempData.CoinSprintValue = 800;
			}
			else if(TempData.CoinSprintValue == 800)
			{
				TempData.CoinSprintValue = 1200;
			}
			// The duration is read from CoinBoostTimes, indexed by the player's boost level.
			TempData.CoinSprintTime = SaveData.CoinBoostTimes[ SaveData.CoinBoost ];			
		}
		else if( TempData.CoinSprintEnabled == true )
		{
			TempData.CoinSprintTime -= dT;

			// The sprint ends only when its time reaches -2, so it runs two seconds past zero
			// before the reset and level rebuild.
			if(TempData.CoinSprintTime <= -2)
			{
				bool endTut = false;
				TempData.CoinSprint = 0;
				TempData.CoinSprintEnabled = false;

				// If the tutorial is not yet complete, the first sprint to finish marks it
				// complete and passes endTut as true to the rebuild.
				if(SaveData.CompletedTutorial == false)
				{
					TempData.CurrentSubTheme = enCellSubTheme.Default;
					SaveData.CompletedTutorial = true;
					TempData.ShowEndTutorial = true;
					endTut = true;
				}

				AGSegmentManager.timeSinceTransition = 0;
				csGranRun.Instance.DestroyAndCreate(endTut, true);
			}

		}
		
		if( TempData.MagnetTimeRemaining > 0 )
		{
			TempData.MagnetTimeRemaining -= dT;
			// The helmet and sound are removed only on the frame the timer crosses zero, because
			// the outer check fails after that.
			if(TempData.MagnetTimeRemaining <= 0)
			{
				magnetController.HideMagnetHelmet();
				GameAudioController.StopMagnet();
			}
		}

		if( TempData.BoostTimeRemaining > 0 )
		{
			TempData.BoostTimeRemaining -= dT;
			
			if(TempData.BoostTimeRemaining <= 0)
			{
			}
		}

		if( TempData.InvincibilityTimeRemaining > 0 )
		{
			TempData.InvincibilityTimeRemaining -= dT;

			// During the last second of invincibility, the texture is reset every frame and the
			// materials flash.
			if(TempData.InvincibilityTimeRemaining < 1)
			{
				GamePlayer.PlayerOb.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material.mainTexture = GamePlayer.FirstMaterial;

				if(TempData.InvincibilityTimeRemaining <= 0)
				{
					for(int i = 0; i < characterMaterials.Length; i++)
					{
						if(characterMaterials[i].HasProperty("_Blending") == true)
						{
							characterMaterials[i].SetFloat( "_Blending", 0.0f );
						}
					}

					GameAudioController.StopShield();

					// This cooldown counts down only in the else-if branch below, so it starts
					// once no invincibility time is left.
					TempData.InvincibilityCooldown = 5;
				}
				else
				{
					for(int i = 0; i < characterMaterials.Length; i++)
					{
						if(characterMaterials[i].HasProperty("_Blending") == true)
						{
							// Blending toggles every eighth of a second. At 0.9 s, 0.9×8 = 7.2
							// truncates to 7, which is odd, so blending is 0.0. At 0.8 s, 6.4
							// truncates to 6, which is even, so blending is 1.0.
							characterMaterials[i].SetFloat( "_Blending", ((int)(TempData.InvincibilityTimeRemaining * 8) ) % 2 == 0 ? 1.0f : 0.0f );
						}
					}				
				}
			}
		}
		else if( TempData.InvincibilityCooldown > 0 )
		{
			TempData.InvincibilityCooldown -= dT;
		}

		if( TempData.SprintTimeRemaining > 0 )
		{
			TempData.SprintTimeRemaining -= dT;
			
			if(TempData.SprintTimeRemaining <= 0)
			{
			}
		}
		
		// coin multiplier
		if( TempData.CoinMultiplierTimeRemaining > 0 )
		{
			TempData.CoinMultiplierTimeRemaining -= dT;
		}
		else
		{
			// The coin multiplier is reset to 1 on every frame where no multiplier time remains.
			TempData.CoinMultiplier = 1;
		}


		// score multiplier
		if( TempData.ScoreMultiplierTimeRemaining > 0 )
		{
			TempData.ScoreMultiplierTimeRemaining -= dT;
		}
		else if( TempData.ScoreMultiplier > 1 )
		{
			TempData.ScoreMultiplier = 1;
			// fade hud score
			NMenuManager.Instance.UpdateMultiplyerDisplay();
		}


		// double jump
		if( TempData.DoubleJumpTimeRemaining > 0 )
		{
			TempData.DoubleJumpTimeRemaining -= dT;
		}
		else
		{
			CanDoubleJump = false;
		}
	}

	void Update()
	{
		Debug.Log( GamePlayer.FirstMaterial.name );
	}

	public void StartShield( Material[] characterMaterials )
	{
		Mission.AddProgressToMissions( MissionType.UseHelmet, 1 );

		// The duration comes straight from SaveData. UpdatePowerups runs the countdown and the
		// end-of-shield flashing.
		TempData.InvincibilityTimeRemaining = SaveData.InvincibilityTime;

		GameAudioController.PlayShield();

		for(int i = 0; i < characterMaterials.Length; i++)
		{
			if(characterMaterials[i].HasProperty("_Blending") == true)
			{
				characterMaterials[i].SetFloat( "_Blending", 1.0f );
			}
		}
	}
		
	public void UpdatePowerUpCollisions( Vector3 playerPosition )
	{
		if( TempData.PlayerCurrentCell.PowerUps.Count == 0 )
			return;

		// The loop runs backwards so that RemoveAt(i) does not shift entries it has not visited
		// yet.
		for( int i = TempData.PlayerCurrentCell.PowerUps.Count - 1; i >= 0; i-- )
		{
			Vector3 pos = TempData.PlayerCurrentCell.PowerUps[i].mesh.transform.position;
			// A power-up is picked up when it is within 0.5 of the player in x and z and within
			// 1.0 in y. For example, with the player at y=0 and a power-up at y=0.9 and the same x
			// and z, the power-up is collected.
			if( Mathf.Abs( playerPosition.x - pos.x ) < 0.5f &&
			    Mathf.Abs( playerPosition.z - pos.z ) < 0.5f &&
			    Mathf.Abs( playerPosition.y - pos.y ) < 1.0f
			)
			{
				Mission.AddProgressToMissions( MissionType.PickUpPowerup, 1 );

				switch( TempData.PlayerCurrentCell.PowerUps[i].type )
				{
				// The Sprint pickup sets BoostTimeRemaining, not SprintTimeRemaining.
				case PowerUpType.Sprint:
					GameAudioController.PlayPowerUp();

					// start a timer for this powerup
					TempData.BoostTimeRemaining = SaveData.SprintLengths[ SaveData.Sprint ];
					break;
				case PowerUpType.Magnet:
					GameAudioController.PlayPowerUp();
					TempData.MagnetTimeRemaining = SaveData.MagnetLengths[ SaveData.Magnet ];

					magnetController.ShowMagnetHelmet();
					GameAudioController.PlayMagnet();

					Mission.AddProgressToMissions( MissionType.PickUpMagnet, 1 );
					break;
				case PowerUpType.ScoreMultiplier:
					GameAudioController.PlayPowerUp();
					// x2 score for set amount of time
					TempData.ScoreMultiplierTimeRemaining = SaveData.ScoreMultiplierLengths[ SaveData.DoubleScore ];
					TempData.ScoreMultiplier = 2;

					// fade hud score
					NMenuManager.Instance.UpdateMultiplyerDisplay();

					Mission.AddProgressToMissions( MissionType.PickupDoubleScore, 1 );

					break;
				case PowerUpType.DailyTaskLetter:
					DailyTaskManager.Manager.AwardLetter();
					GameAudioController.PlayPickupLetter();
					break;
				case PowerUpType.MysteryBox:
					SaveData.UnopenedBoxes += 1;
					NMenuManager.Instance.SendNotification( "你获得一个礼物箱!", string.Empty );

					Mission.AddProgressToMissions( MissionType.CollectMysteryBoxes, 1 );
					break;
				case PowerUpType.DoubleJump:
					GameAudioController.PlayPowerUp();
					TempData.DoubleJumpTimeRemaining = SaveData.DoubleJumpLengths[ SaveData.DoubleJump ];
					CanDoubleJump = true;

					Mission.AddProgressToMissions( MissionType.PickupDoubleJump, 1 );
					break;

				}

				// This count rises for every power-up touched, including types with no case in the
				// switch.
				TempData.PowerupsCollected++;
				// return the object to the pool
				if(TempData.PlayerCurrentCell.PowerUps[i] != null)
				{
					// The mesh is returned to the pool and the entry is removed from the list, so
					// the same power-up cannot be collected on a later frame.
					PoolingManager.Recycle( TempData.PlayerCurrentCell.PowerUps[i].mesh );
					TempData.PlayerCurrentCell.PowerUps[i] = null;
					TempData.PlayerCurrentCell.PowerUps.RemoveAt( i );
				}
			}
		}
	}
}
