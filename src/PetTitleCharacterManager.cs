using UnityEngine;

/// <summary>
/// The characters shown on the title screen, by index, each loaded from Resources when needed.
/// </summary>
public class PetTitleCharacterManager : MonoBehaviour
{
	[System.Serializable]
	public class Character
	{
		public string ResourcePath;
		public Object ObjectData;

		public bool IsLoaded()
		{
			return ObjectData != null;
		}

		public void Load()
		{
			ObjectData = Resources.Load(ResourcePath);
		}
	}

	public Character[] Characters;

	public Character GetCharacter(int index)
	{
		return Characters[index];
	}

	public void ClearCharacters()
	{
		for (int i = 0; i < Characters.Length; i++)
		{
			Characters[i].ObjectData = null;
		}
	}
}
