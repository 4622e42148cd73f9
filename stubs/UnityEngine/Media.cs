// Stand-in for the Unity engine: materials, textures, renderers, sprites and audio. Plain: nothing
// is drawn; the sound device writes what it plays to the console.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
		private Dictionary<string, float> floats = new Dictionary<string, float>();
		private Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		/// <summary>
		/// True for a property that has a value.
		/// </summary>
		public bool HasProperty(string propertyName)
		{
			// Unlike Unity, which asks the shader, only names set through SetFloat or
			// SetTextureOffset count here.
			return floats.ContainsKey(propertyName) || offsets.ContainsKey(propertyName);
		}

		public void SetFloat(string propertyName, float value)
		{
			floats[propertyName] = value;
		}

		public float GetFloat(string propertyName)
		{
			return floats[propertyName];
		}

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			offsets[propertyName] = offset;
		}

		public Vector2 GetTextureOffset(string propertyName)
		{
			Vector2 offset;
			offsets.TryGetValue(propertyName, out offset);
			return offset;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials;

		/// <summary>
		/// Gives the first shared material itself, whereas Unity's material getter hands back a
		/// copy for this renderer.
		/// </summary>
		public Material material { get { return materials[0]; } }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("AudioSource " + gameObject.name + ": play " + clip.name + (loop ? " (loop)" : string.Empty));
		}

		public void Stop()
		{
			isPlaying = false;
			Console.WriteLine("AudioSource " + gameObject.name + ": stop " + clip.name);
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			Console.WriteLine("AudioSource " + gameObject.name + ": play " + oneShot.name);
		}
	}
}
