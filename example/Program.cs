// The start: builds the game's scene, runs a frame, then takes typed commands, one a line, as a
// player's taps and keys: show, click NAME, key NAME (a KeyCode), wait SECONDS.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	static void Main()
	{
		Host.Scenes["Game"] = GameScene.Build;
		SceneManager.LoadScene("Game");
		Host.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 2);
			string name = words.Length > 1 ? words[1].Trim() : string.Empty;
			KeyCode key;
			float seconds;
			if (words[0] == "show")
			{
				Host.Show(Console.Out);
			}
			else if (words[0] == "click")
			{
				if (!Host.Click(name))
					Console.WriteLine("no active button named " + name);
			}
			else if (words[0] == "key" && Enum.TryParse(name, out key))
			{
				Host.Press(key);
				Host.Frame();
			}
			else if (words[0] == "wait" && float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			{
				Host.Wait(seconds);
			}
			else if (words[0] != string.Empty)
			{
				Console.WriteLine("unknown command or name: " + line);
			}
		}
		// As the engine does on quitting.
		PlayerPrefs.Save();
	}
}
