using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on the example's scene with no saved prefs, driven by the example's commands.
/// Spawns use plain balls only; a test that needs an orb places one from its prefab.
/// </summary>
public abstract class SceneTest
{
	protected GameManager gm;
	protected GameObject coinOrb, doubleOrb;

	protected SceneTest()
	{
		EngineHost.Reset();
		PlayerPrefs.DeleteAll();
		NewRun();
	}

	// what a new start of the program does: the saved prefs are read again
	protected void NewRun()
	{
		EngineHost.Reset();
		gm = SceneBuilder.Build();
		coinOrb = gm.coinorb;
		doubleOrb = gm.doublescoreorb;
		gm.coinorb = gm.doublescoreorb = gm.ball;
		EngineHost.RunFrame(1 / 60f);
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Program.Run(line);
	}

	protected void StartAndCatch(int catches)
	{
		Run("click GameManager StartGame", "wait 2.1");
		for (int i = 0; i < catches; i++) Run("hit Catch", "wait 0.1");
	}

	protected static GameObject Place(GameObject prefab, string direction)
	{
		GameObject orb = UnityEngine.Object.Instantiate(prefab, new Vector3(0, 4, 5), Quaternion.identity);
		orb.GetComponent<BallMovement>().spawndir = direction;
		return orb;
	}

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;
	protected static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
	protected static int Balls => Count("ball") + Count("coinball") + Count("2xball");

	protected static StringWriter CaptureLog()
	{
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		return log;
	}
}
