/*
 * Turns text commands, one per line from standard input, into engine actions on the scene built at
 * start: taps, messages sent to named objects, queued trigger contacts, waits and a printout of
 * state. Each command that acts then advances exactly one frame of 1/60 s. A wait runs its own
 * count of frames, while show, blank lines and unrecognised lines run none.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the scene, then runs the commands that stand for the player's taps and
/// clicks, the passing of time and the physics contacts, one a line, until the input ends.
/// </summary>
public static class Program
{
	const float FrameLength = 1 / 60f;
	static readonly string[] ballTags = { "ball", "coinball", "2xball" };

	public static void Main()
	{
		SceneBuilder.Build();
		// One frame before any input lets every script's Start run, since the host starts
		// unstarted scripts only inside RunFrame.
		EngineHost.RunFrame(FrameLength);
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Split drops empty pieces, so a blank line gives no words and FirstOrDefault returns
		// null, which ends the command without a frame; a wait, click or hit with too few words
		// falls through to the help text.
		switch (words.FirstOrDefault())
		{
			case null:
				return;
			case "wait" when words.Length == 2:
				Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
				return;
			case "tap":
				EngineHost.Press();
				break;
			case "click" when words.Length >= 3:
				GameObject target = GameObject.Find(words[1]);
				if (target == null) { Console.WriteLine("No active object " + words[1]); return; }
				// A fourth word is passed as an int; without one, null is passed and SendMessage
				// tries a one-parameter method first, then one with no parameters.
				target.SendMessage(words[2], words.Length > 3 ? int.Parse(words[3]) : null);
				break;
			case "hit" when words.Length >= 2:
				GameObject trigger = GameObject.Find(words[1]);
				// With a tag, the oldest active object carrying it is used, so "hit Catch
				// coinball" takes the coin orb; without one, the oldest object with any of the
				// three ball tags is used.
				GameObject ball = EngineHost.Scene.FirstOrDefault(o => words.Length > 2 ? o.tag == words[2] : ballTags.Contains(o.tag));
				if (trigger == null || ball == null) { Console.WriteLine("No active " + (trigger == null ? words[1] : "ball")); return; }
				EngineHost.Contact(trigger, ball);
				break;
			case "show":
				Show();
				return;
			default:
				Console.WriteLine("Commands: wait S | tap | click OBJECT METHOD [N] | hit OBJECT [TAG] | show");
				return;
		}
		EngineHost.RunFrame(FrameLength);
	}

	public static void Wait(float seconds)
	{
		// Seconds become a rounded count of frames: 0.5 s at 60 frames a second is 30 frames, and
		// 0.1 s gives 5.9999… and so 6.
		for (int i = 0; i < Math.Round(seconds / FrameLength); i++) EngineHost.RunFrame(FrameLength);
	}

	static void Show()
	{
		foreach (GameObject o in EngineHost.Scene)
		{
			string line = o.name;
			if (o.GetComponent<Text>() is Text text) line += " text \"" + text.text + "\"";
			if (o.GetComponent<Image>() is Image image) line += " sprite " + image.sprite?.name + " colour " + image.color + " fill " + image.fillAmount;
			if (o.GetComponent<SpriteRenderer>() is SpriteRenderer sprite) line += " sprite " + sprite.sprite?.name + " colour " + sprite.color;
			if (o.GetComponent<AudioSource>() is AudioSource audio) line += " volume " + audio.volume + " pitch " + audio.pitch;
			if (o.GetComponent<Button>() is Button button) line += button.interactable ? " usable" : " not usable";
			if (o.GetComponent<BallMovement>() is BallMovement ball) line += " " + o.tag + " going " + ball.spawndir + " at " + o.transform.position;
			if (o.GetComponent<PlayerMovement>() != null) line += " angle " + o.transform.eulerAngles.z;
			Console.WriteLine(line);
		}
		GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		Console.WriteLine("camera " + Camera.main.backgroundColor + ", timeScale " + Time.timeScale);
		Console.WriteLine("gamestate " + gm.gamestate + ", Score " + gm.Score + ", bestscore " + gm.bestscore + ", Coins " + gm.Coins
			+ ", CoinsEarned " + gm.CoinsEarned + ", ballspeed " + gm.ballspeed + ", scoreMultiplier " + gm.scoreMultiplier);
	}
}
