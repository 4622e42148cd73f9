using UnityEngine;

/// <summary>
/// Gives a component type one Instance: the scene's object of type T, found on first use and kept
/// while it lives.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(T)) as T;
			}
			return _instance;
		}
	}
}
