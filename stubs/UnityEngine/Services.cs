// Stand-in for the Unity engine's scene loading, its Android device bridge and its ad service.
// Plain: the device and the ad service write what they are asked to the console.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		private static string activeScene;

		public static Scene GetActiveScene()
		{
			Scene scene = new Scene();
			scene.name = activeScene;
			return scene;
		}

		/// <summary>
		/// Clears the scene and calls the builder that the host registered under that name.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			Host.Clear();
			activeScene = sceneName;
			Host.Scenes[sceneName]();
		}
	}
}

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		private string javaName;

		public AndroidJavaObject(string javaName)
		{
			this.javaName = javaName;
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject(javaName + "." + fieldName);
		}

		public void Call(string methodName)
		{
			Console.WriteLine("AndroidJavaObject " + javaName + "." + methodName + "()");
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}

namespace UnityEngine.Advertisements
{
	public class MetaData
	{
		private string category;
		private List<string> values = new List<string>();

		public MetaData(string category)
		{
			this.category = category;
		}

		public void Set(string key, object value)
		{
			values.Add(category + "." + key + "=" + value);
		}

		public override string ToString()
		{
			return string.Join(" ", values);
		}
	}

	public static class Advertisement
	{
		public static MetaData LastMetaData;

		public static void SetMetaData(MetaData metaData)
		{
			LastMetaData = metaData;
			Console.WriteLine("Advertisement.SetMetaData " + metaData);
		}
	}
}
