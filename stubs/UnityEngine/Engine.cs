// Stand-in for the Unity engine: time, input, screen, camera, log, network, PlayerPrefs, WWW,
// Resources, the immediate-mode GUI, gizmos, attributes and enums. Plain: what the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public static class Time
	{
		public static readonly float deltaTime = 1f / 30f;
		public static readonly float unscaledDeltaTime = 1f / 30f;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Host.keys.Contains(key);
		}
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}

	public class Camera : Behaviour
	{
		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
	}

	/// <summary>
	/// Kept across runs as the engine keeps them: read on first use from PlayerPrefs.txt in the
	/// working directory (a key, a tab and its value a line) and written back by Save.
	/// </summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FileName))
					{
						foreach (string line in File.ReadAllLines(FileName))
						{
							int split = line.IndexOfAny(new char[] { '\t', ' ' });
							if (split > 0)
								values[line.Substring(0, split)] = line.Substring(split + 1).Trim();
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string value;
			return Values.TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString();
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void DeleteAll()
		{
			Values.Clear();
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values)
				lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(FileName, lines);
		}
	}

	/// <summary>
	/// A real HTTP GET through System.Net.Http, which honours the http_proxy setting. Plain: the
	/// request runs to its end here, so it is done when isDone is first read.
	/// </summary>
	public class WWW : IDisposable
	{
		public bool isDone { get; private set; }
		public string text { get; private set; }
		public string error { get; private set; }

		public WWW(string url)
		{
			try
			{
				using (HttpClient client = new HttpClient())
				{
					client.Timeout = TimeSpan.FromSeconds(10);
					text = client.GetStringAsync(url).Result;
				}
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
			isDone = true;
		}

		/// <summary>
		/// Nothing is held once the reply has been read.
		/// </summary>
		public void Dispose()
		{
		}
	}

	/// <summary>
	/// Missing art: each path loads as a blank placeholder GameObject named after the path, not part
	/// of the scene until instantiated.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			return new GameObject(path, false);
		}
	}

	/// <summary>
	/// Keeps the labels drawn in the last frame; a button reports a click when the host pressed its
	/// label.
	/// </summary>
	public static class GUI
	{
		public static void Label(Rect position, string text)
		{
			Host.labels.Add(text);
		}

		public static bool Button(Rect position, string text)
		{
			Host.labels.Add(text);
			return text == Host.pressedLabel;
		}
	}

	/// <summary>
	/// Editor drawing: does nothing here.
	/// </summary>
	public static class Gizmos
	{
		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}

		public static void DrawWireCube(Vector3 center, Vector3 size)
		{
		}
	}

	public class SerializeField : Attribute
	{
	}

	public class HideInInspector : Attribute
	{
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public enum KeyCode
	{
		Escape
	}

	public enum WrapMode
	{
		Default
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaLocalAreaNetwork
	}
}
