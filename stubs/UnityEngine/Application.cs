// Stand-in for the Unity engine's Application, Resources, Screen, SystemInfo and Debug, and for
// its Android bridge (AndroidJavaClass/Object), which prints each call instead of reaching a device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, Android = 11 }

	public static class Application
	{
		/// <summary>
		/// Always Android here, while Unity reports the platform the player really runs on.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static int targetFrameRate { get; set; } = -1;

		// GAME_DATA_PATH, else "save" in the current folder, so that runs and tests keep their own saves.
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Directory.GetCurrentDirectory(), "save");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
		public static void Quit() => Engine.quitRequested = true;

		// Nothing is drawn: the screenshot is a blank 1x1 PNG.
		public static void CaptureScreenshot(string filename) =>
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), Convert.FromBase64String(
				"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII="));
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Texture2D> loaded = new Dictionary<string, Texture2D>();

		// Only textures: Resources/<name>.png beside the program.
		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out var t)) return t;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file)) return null;
			byte[] png = File.ReadAllBytes(file);
			int width = 0, height = 0;
			if (png.Length >= 24)
			{
				width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19];
				height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23];
			}
			return loaded[path] = new Texture2D(width, height) { name = Path.GetFileName(path) };
		}

		public static T Load<T>(string path) where T : Object => Load(path) as T;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480 pixels here, while Unity gives the real screen size.
		/// </summary>
		public static int width => 800;
		public static int height => 480;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SystemInfo
	{
		public static string operatingSystem => "Android OS (stand-in)";
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject : IDisposable
	{
		readonly string className;

		public AndroidJavaObject(string className, params object[] args) => this.className = className;

		static string Args(object[] args) => string.Join(", ", (args ?? new object[0]).Select(a => a is AndroidJavaObject o ? o.className : a?.ToString() ?? "null"));

		void Print(string method, object[] args) => Console.WriteLine("[android] " + className + "." + method + "(" + Args(args) + ")");

		public void Call(string methodName, params object[] args)
		{
			Print(methodName, args);
			// Only runOnUiThread runs its runnable, at once and on the calling thread; every other
			// call just prints, while Unity's bridge calls into Java.
			if (methodName == "runOnUiThread" && args.Length > 0 && args[0] is AndroidJavaRunnable run) run();
		}

		public void CallStatic(string methodName, params object[] args) => Print(methodName, args);

		public T GetStatic<T>(string fieldName) => Stand<T>(fieldName);

		// An object answer is another stand-in object; any other answer is the default.
		T Stand<T>(string member) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + member) : default;

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
