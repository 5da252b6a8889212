// Stand-in for the Unity engine's Input, Time and Random. The host sets the input (touches, keys,
// tilt); Engine.Step advances the clock.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static Touch[] touches = new Touch[0];
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		public static Vector3 acceleration { get; set; }
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
		public static bool anyKeyDown => pressed.Count > 0;

		// Read by the next frames until changed.
		public static void SetTouches(params Touch[] t) => touches = t ?? new Touch[0];
		// Down during the next Step only.
		public static void PressKey(KeyCode key) => pressed.Add(key);

		internal static void EndFrame() => pressed.Clear();
		internal static void Clear()
		{
			touches = new Touch[0];
			pressed.Clear();
			acceleration = Vector3.zero;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Random
	{
		static System.Random rng = new System.Random();

		public static void InitState(int seed) => rng = new System.Random(seed);
		// Max exclusive for ints, inclusive for floats, as in Unity.
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
		public static float Range(float min, float max) => min + (float)(rng.Next(0x1000001) / (double)0x1000000) * (max - min);
	}
}
