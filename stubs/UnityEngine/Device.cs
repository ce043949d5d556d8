// Stand-in for the Unity engine's device side (Input, Touch, Screen, Time, PlayerPrefs, Debug, Application,
// Resources): the host sets the touches and the screen's size; nothing is kept on disk but what the scripts write.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static Touch[] current = new Touch[0];
		// Where each finger came down, so that a button is pressed only by a touch that began on it.
		internal static readonly Dictionary<int, Vector2> began = new Dictionary<int, Vector2>();

		internal static void BeginFrame(Touch[] touches)
		{
			current = touches.ToArray();
			foreach (Touch t in current)
				if (t.phase == TouchPhase.Began) began[t.fingerId] = t.position;
		}

		public static Touch[] touches { get { return current.ToArray(); } }
		public static int touchCount { get { return current.Length; } }
		public static Touch GetTouch(int index) { return current[index]; }
		public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.Portrait; } }
	}

	public struct Resolution
	{
		public int width;
		public int height;
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}

	public static class Time
	{
		public static float deltaTime { get { return 1f / 30f; } }
		public static float time { get { return (float)PlayerLoop.time; } }
	}

	// In memory only: empty at each start.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		public static string GetString(string key) { string v; return values.TryGetValue(key, out v) ? v : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		public static string persistentDataPath
		{
			get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "sharky-ar")).FullName; }
		}

		// Leaving the app and the other scene are not here: each prints one line.
		public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Console.WriteLine("load level " + name);
		}
	}

	// Reads the files under Resources/ beside the program; a missing file gives null, as in Unity.
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			if (systemTypeInstance == typeof(Texture2D)) return Texture2D.FromPng(File.ReadAllBytes(file));
			return (Object)Activator.CreateInstance(systemTypeInstance);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	public enum Space { World, Self }
	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }
	public enum QueueMode { CompleteOthers, PlayNow }
}
