// Stand-in for the Unity engine's Animation, AudioSource, Renderer, Material, Texture and Camera.
// Nothing is drawn or heard: they record what the game asks of them, for the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public int layer;
		public float time;
		public bool enabled;
		public readonly List<Transform> mixingTransforms = new List<Transform>();

		public void AddMixingTransform(Transform mix) => AddMixingTransform(mix, true);
		/// <summary>
		/// The recursive flag is ignored, so only the given transform is recorded, while Unity with
		/// recursive set also mixes all of its children.
		/// </summary>
		public void AddMixingTransform(Transform mix, bool recursive) => mixingTransforms.Add(mix);
	}

	// Every placeholder clip lasts ClipLength seconds. What plays stays playing until stopped or
	// replaced; a clip queued with CrossFadeQueued replaces it when it ends.
	public class Animation : Behaviour
	{
		const float ClipLength = 0.75f;
		[NonSerialized] string played, queued;
		[NonSerialized] float playedAt;
		[NonSerialized] Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public string lastPlayed
		{
			get
			{
				if (queued != null && Time.time >= playedAt + ClipLength)
					Play(queued);
				return played;
			}
		}

		/// <summary>
		/// Any name makes a new state on first use in this stub, unlike Unity, which gives null for
		/// a name with no clip.
		/// </summary>
		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out var s))
					states[name] = s = new AnimationState { name = name };
				return s;
			}
		}

		/// <summary>
		/// Any name plays and true is returned, unlike Unity, which returns false when there is no
		/// clip of that name.
		/// </summary>
		public bool Play(string name)
		{
			AnimationState st = this[name];
			foreach (var s in states.Values)
				if (s.layer == st.layer) s.enabled = false;
			st.enabled = true;
			st.time = 0;
			played = name;
			playedAt = Time.time;
			queued = null;
			return true;
		}

		public void CrossFade(string name) => Play(name);
		/// <summary>
		/// The fade length is ignored and the clip starts at once, unlike Unity, which blends it in
		/// over that time.
		/// </summary>
		public void CrossFade(string name, float fadeLength) => Play(name);

		public AnimationState CrossFadeQueued(string name) => CrossFadeQueued(name, 0.3f);
		public AnimationState CrossFadeQueued(string name, float fadeLength)
		{
			queued = name;
			return this[name];
		}

		public void Stop()
		{
			foreach (var s in states.Values) s.enabled = false;
			queued = null;
		}

		public void Stop(string name)
		{
			if (states.TryGetValue(name, out var s)) s.enabled = false;
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		[NonSerialized] bool playing;

		/// <summary>
		/// Once played, the source stays playing until Stop is called, unlike Unity, where
		/// isPlaying turns false when the clip ends.
		/// </summary>
		public bool isPlaying => playing;
		public void Play() => playing = true;
		public void Stop() => playing = false;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		// As in Unity, material(s) give this renderer its own copies on first use.
		[NonSerialized] bool instanced;

		public Material sharedMaterial
		{
			get => sharedMaterials.Length > 0 ? sharedMaterials[0] : null;
			set
			{
				if (sharedMaterials.Length == 0) sharedMaterials = new Material[1];
				sharedMaterials[0] = value;
			}
		}

		public Material[] materials
		{
			get
			{
				if (!instanced)
				{
					instanced = true;
					sharedMaterials = Array.ConvertAll(sharedMaterials, m => m is null ? null : new Material(m) { name = m.name + " (Instance)" });
				}
				return (Material[])sharedMaterials.Clone();
			}
			set => sharedMaterials = (Material[])value.Clone();
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public bool orthographic;
		public float orthographicSize = 5;

		// The active, enabled camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (var c in Engine.cameras)
					if (c.enabledField && c.go.tag == "MainCamera" && c.go.activeInHierarchy) return c;
				return null;
			}
		}

		// Half the view's height, in world units, at distance z.
		float HalfHeight(float z) => orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = transform.InverseTransformPoint(position);
			float h = HalfHeight(v.z), px = Screen.height / 2f;
			return new Vector3(Screen.width / 2f + v.x / h * px, px + v.y / h * px, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float h = HalfHeight(position.z), px = Screen.height / 2f;
			return transform.TransformPoint(new Vector3((position.x - Screen.width / 2f) / px * h, (position.y - px) / px * h, position.z));
		}
	}

	public static partial class Engine
	{
		internal static readonly List<Camera> cameras = new List<Camera>();
	}
}
