// Stand-in for the Unity engine: objects, GameObjects and components. Plain: no rendering, physics
// or editor; Host runs their lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

#pragma warning disable 660, 661

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// As in the engine, a destroyed object compares equal to null.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		internal virtual void Kill()
		{
			destroyed = true;
		}

		public static void Destroy(Object obj)
		{
			obj.Kill();
		}

		/// <summary>
		/// Copies a GameObject into the scene as a new root named after it.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			return new GameObject(original.name + "(Clone)");
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Component c in Host.components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy)
					return c;
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		private bool active = true;
		private RectTransform rectTransform;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			rectTransform = new RectTransform();
			rectTransform.gameObject = this;
			components.Add(rectTransform);
			if (inScene)
				Host.objects.Add(this);
		}

		public Transform transform { get { return rectTransform; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get
			{
				// As in the engine, a destroyed object can no longer be asked.
				if (destroyed)
					throw new InvalidOperationException("The GameObject " + name + " has been destroyed");
				return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
			}
		}

		/// <summary>
		/// Activating runs Awake (if it never ran) and OnEnable at once on what becomes active.
		/// </summary>
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Host.Enable(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Host.components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T && !c.destroyed)
					return (T)c;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found) where T : Component
		{
			foreach (Component c in go.components)
			{
				if (c is T && !c.destroyed)
					found.Add((T)c);
			}
			for (int i = 0; i < go.transform.childCount; i++)
				Collect(go.transform.GetChild(i).gameObject, found);
		}

		/// <summary>
		/// Calls the named method, by reflection, on every component that has it.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null)
					m.Invoke(c, new object[] { value });
			}
		}

		internal override void Kill()
		{
			foreach (Component c in components)
				c.Kill();
			while (transform.childCount > 0)
				transform.GetChild(0).gameObject.Kill();
			transform.SetParent(null);
			Host.objects.Remove(this);
			base.Kill();
		}
	}

	public class Component : Object
	{
		internal bool pending = true;
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }

		/// <summary>
		/// A component that has woken gets OnDestroy.
		/// </summary>
		internal override void Kill()
		{
			if (awoken && !destroyed)
				Host.Call(this, "OnDestroy");
			base.Kill();
		}

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the routine to its first yield at once; Host resumes it in later frames.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.StartCoroutine(this, routine);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
