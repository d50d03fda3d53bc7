// Stand-in for the Unity engine, not the engine: time, input, screen, application, saved
// preferences and the console, as the game's scripts call them and a host sets them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Game time: real time scaled by timeScale.</summary>
		public static float time => (float)Engine.now;
		/// <summary>The fixed step inside FixedUpdate, else the frame's game time.</summary>
		public static float deltaTime => Engine.inFixedStep ? (float)Engine.FixedStep : (float)(Engine.FrameTime * timeScale);
		public static float timeScale = 1f;
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> held = new HashSet<string>(), pressed = new HashSet<string>();
		static HashSet<string> down = new HashSet<string>();

		internal static void Clear() { axes.Clear(); held.Clear(); pressed.Clear(); down.Clear(); }
		internal static void NextFrame() { down = new HashSet<string>(pressed); pressed.Clear(); }

		/// <summary>Host: the button goes down in the next frame; with hold it stays down until Release.</summary>
		public static void Press(string button, bool hold = false) { pressed.Add(button); if (hold) held.Add(button); }
		public static void Release(string button) => held.Remove(button);
		public static void SetAxis(string axis, float value) => axes[axis] = value;

		public static float GetAxis(string axis) => axes.TryGetValue(axis, out var v) ? v : 0f;
		public static bool GetButton(string button) => held.Contains(button) || down.Contains(button);
		public static bool GetButtonDown(string button) => down.Contains(button);
	}

	public struct Resolution
	{
		public int width, height;
		public override string ToString() => width + "x" + height;
	}

	public static class Screen
	{
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool fullScreen;
		/// <summary>The host's list, smallest first.</summary>
		public static Resolution[] resolutions { get; set; }

		internal static void Reset() { width = 1280; height = 720; fullScreen = false; resolutions = new Resolution[0]; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width; Screen.height = height; fullScreen = fullscreen;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; }
		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.RequestLoad(Engine.SceneIndex(name));
		public static void LoadLevel(int index) => Engine.RequestLoad(index);
		public static void Quit() => Engine.QuitRequested = true;
	}

	/// <summary>Saved in a plain text file, one "key=value" a line; the file's path is a setting.</summary>
	public static class PlayerPrefs
	{
		static string file = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.txt";
		static Dictionary<string, int> data;

		/// <summary>Where Save writes and the next run reads; setting it reads that file afresh.</summary>
		public static string path { get => file; set { file = value; data = null; } }

		static Dictionary<string, int> Data => data ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).Where(p => p.Length == 2)
				.ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static bool HasKey(string key) => Data.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => Data.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) => Data[key] = value;
		public static void Save() => File.WriteAllLines(file, Data.Select(p => p.Key + "=" + p.Value));
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message)
		{
			Engine.Errors++;
			Console.WriteLine("Error: " + message);
		}
	}
}
