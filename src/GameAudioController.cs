/*
 * Gives the rest of the game static calls for its sounds through the controller that last ran
 * Awake. The one-shot calls play their clip over Effects, so several can overlap. The shield and
 * magnet calls start and stop their own looping sources.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds: effects once through Effects, the shield and magnet loops through their
/// own sources until stopped.
/// </summary>
public class GameAudioController : MonoBehaviour
{
	public AudioSource Effects;
	public AudioSource ShieldLoop;
	public AudioSource MagnetLoop;
	public AudioClip MenuBack;
	public AudioClip MissionComplete;
	public AudioClip PowerUp;
	public AudioClip PickupLetter;

	private static GameAudioController instance;

	/// <summary>
	/// Every static call goes through this field, so none may run before a controller has woken.
	/// </summary>
	void Awake()
	{
		instance = this;
	}

	public static void PlayMenuBack()
	{
		instance.Effects.PlayOneShot(instance.MenuBack);
	}

	public static void PlayMissionComplete()
	{
		instance.Effects.PlayOneShot(instance.MissionComplete);
	}

	public static void PlayPowerUp()
	{
		instance.Effects.PlayOneShot(instance.PowerUp);
	}

	public static void PlayPickupLetter()
	{
		instance.Effects.PlayOneShot(instance.PickupLetter);
	}

	public static void PlayShield()
	{
		instance.ShieldLoop.Play();
	}

	public static void StopShield()
	{
		instance.ShieldLoop.Stop();
	}

	public static void PlayMagnet()
	{
		instance.MagnetLoop.Play();
	}

	public static void StopMagnet()
	{
		instance.MagnetLoop.Stop();
	}
}
