// Stand-in for the Unity engine, which can't be had here: not Unity. These components keep the
// values that the game's scripts set; there is no physics, rendering or audio output. Clips, fonts
// and materials are blank placeholders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public bool useGravity = true;

		private Vector3 force;

		public void AddForce (Vector3 force)
		{
			this.force += force;
		}

		/// <summary>
		/// At the next frame's start the forces change the velocity, at a mass of 1; nothing moves.
		/// </summary>
		internal void Step ()
		{
			velocity += force * Time.deltaTime;
			force = Vector3.zero;
		}
	}

	public class Animator : Behaviour
	{
		private readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public bool GetBool (string name)
		{
			return bools.TryGetValue (name, out bool value) && value;
		}

		public void SetBool (string name, bool value)
		{
			bools [name] = value;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool loop;

		public bool playOnAwake = true;

		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class Material : Object
	{
		private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();

		public void SetTextureOffset (string name, Vector2 value)
		{
			offsets [name] = value;
		}

		public Vector2 GetTextureOffset (string name)
		{
			return offsets.TryGetValue (name, out var value) ? value : Vector2.zero;
		}
	}

	public class Renderer : Component
	{
		private Material own;

		/// <summary>
		/// This renderer's own material, made on first use.
		/// </summary>
		public Material material {
			get { return own ??= new Material (); }
		}
	}

	public class Font : Object
	{
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspectorAttribute : Attribute
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";

		public Font font;
	}

	public class Image : Behaviour
	{
		public Color color = new Color (1f, 1f, 1f, 1f);
	}

	public class Toggle : Behaviour
	{
		public bool isOn;

		public bool interactable = true;
	}
}
