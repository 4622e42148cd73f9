// Stand-in for the Unity engine: the engine's own side, not Unity API. It holds the scene, runs
// frames of 1/30 s (Awake, OnEnable, Start, Update, coroutines, LateUpdate, OnGUI), and takes the
// host's clicks, keys and GUI presses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// The scene builders by name, for SceneManager.LoadScene.
		/// </summary>
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static List<string> labels = new List<string>();
		internal static string pressedLabel;

		private class Routine
		{
			public MonoBehaviour owner;
			public Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public double resumeAt;
			public int frame;
		}

		private static List<Routine> routines = new List<Routine>();
		private static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		private static double time;
		private static int frameCount;

		public static void Frame()
		{
			frameCount++;
			time += Time.deltaTime;
			foreach (Component c in components.ToArray())
			{
				if (c.pending)
				{
					c.pending = false;
					if (!c.destroyed && c.gameObject.activeInHierarchy)
						Wake(c);
				}
			}
			foreach (Component c in Live())
			{
				if (!c.started)
				{
					c.started = true;
					Call(c, "Start");
				}
			}
			foreach (Component c in Live())
				Call(c, "Update");
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.destroyed)
					routines.Remove(r);
				else if (r.frame < frameCount && time >= r.resumeAt - 0.0001 && !Step(r))
					routines.Remove(r);
			}
			foreach (Component c in Live())
				Call(c, "LateUpdate");
			labels.Clear();
			foreach (Component c in Live())
				Call(c, "OnGUI");
			keys.Clear();
			pressedLabel = null;
		}

		public static void Wait(float seconds)
		{
			int frames = (int)Math.Round(seconds / Time.deltaTime);
			for (int i = 0; i < frames; i++)
				Frame();
		}

		/// <summary>
		/// Invokes the Button on the active GameObject of that name; false if there is none.
		/// </summary>
		public static bool Click(string name)
		{
			foreach (GameObject go in objects.ToArray())
			{
				Button button = go.GetComponent<Button>();
				if (go.name == name && go.activeInHierarchy && button != null)
				{
					button.onClick.Invoke();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The key is down during the next frame.
		/// </summary>
		public static void Press(KeyCode key)
		{
			keys.Add(key);
		}

		/// <summary>
		/// The GUI button with this label reports a click during the next frame.
		/// </summary>
		public static void PressGui(string label)
		{
			pressedLabel = label;
		}

		/// <summary>
		/// Writes the screen: each active GameObject by path, with its Text, then the GUI labels.
		/// </summary>
		public static void Show(TextWriter writer)
		{
			foreach (GameObject go in objects)
			{
				if (!go.activeInHierarchy)
					continue;
				string path = go.name;
				for (Transform t = go.transform.parent; t != null; t = t.parent)
					path = t.gameObject.name + "/" + path;
				Text text = go.GetComponent<Text>();
				writer.WriteLine(text != null ? path + ": " + text.text : path);
			}
			foreach (string label in labels)
				writer.WriteLine("GUI: " + label);
		}

		public static void Clear()
		{
			foreach (GameObject go in objects.ToArray())
				go.Kill();
			objects.Clear();
			components.Clear();
			routines.Clear();
			labels.Clear();
			keys.Clear();
		}

		internal static void Enable(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (!c.pending && !c.destroyed)
					Wake(c);
			}
			for (int i = 0; i < go.transform.childCount; i++)
			{
				GameObject child = go.transform.GetChild(i).gameObject;
				if (child.activeSelf)
					Enable(child);
			}
		}

		private static void Wake(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake");
			}
			if (Enabled(c))
				Call(c, "OnEnable");
		}

		private static bool Enabled(Component c)
		{
			Behaviour b = c as Behaviour;
			return (object)b == null || b.enabled;
		}

		private static List<Component> Live()
		{
			List<Component> live = new List<Component>();
			foreach (Component c in components)
			{
				if (c.awoken && !c.destroyed && c.gameObject.activeInHierarchy && Enabled(c))
					live.Add(c);
			}
			return live;
		}

		internal static void Call(Component c, string method)
		{
			Type type = c.GetType();
			string key = type.FullName + "." + method;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			if (m != null && !c.destroyed)
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine();
			r.owner = owner;
			r.stack.Push(routine);
			if (Step(r))
				routines.Add(r);
		}

		/// <summary>
		/// Runs the routine to its next yield: null resumes next frame, WaitForSeconds after that
		/// much game time, a nested routine when it ends. False once the routine has ended.
		/// </summary>
		private static bool Step(Routine r)
		{
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				if (!top.MoveNext())
				{
					r.stack.Pop();
					continue;
				}
				IEnumerator nested = top.Current as IEnumerator;
				if (nested != null)
				{
					r.stack.Push(nested);
					continue;
				}
				WaitForSeconds wait = top.Current as WaitForSeconds;
				r.resumeAt = wait != null ? time + wait.seconds : 0;
				r.frame = frameCount;
				return true;
			}
			return false;
		}
	}
}
