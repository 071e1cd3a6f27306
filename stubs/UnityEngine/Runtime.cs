// Stand-in for Unity's Time, Input, PlayerPrefs, Debug, Application, Random and Mathf.
// Time is the host's frames; PlayerPrefs are kept in a file in the working directory.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Input
	{
		internal static bool mouseDown;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
	}

	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values => values ??= File.Exists(FileName)
			? File.ReadAllLines(FileName).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		static void Save() => File.WriteAllLines(FileName, Values.Select(pair => pair.Key + "=" + pair.Value));

		// a new run reads the file again
		internal static void Reload() { values = null; }
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
		public static void LogError(object message) => System.Console.WriteLine("Error: " + message);
	}

	public static class Application
	{
		// no browser here: the address is logged
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
		public static float value => (float)random.NextDouble();
	}

	public static class Mathf
	{
		public static float Floor(float f) => (float)System.Math.Floor(f);
	}
}
