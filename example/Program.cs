/*
 * Drives the game from text: Main builds the scene through Begin, then hands each input line to
 * Move, which steps Engine for one or more frames. After each frame, Frame compares the doctor's
 * pattern, Timmy's blinking, the GUI's draws and Game.Lost with the values kept from the frame
 * before and prints only what changed. Begin must run before Move, which reads TheDoctor, and it
 * clears the kept values for the new scene.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The start: builds the scene, reads the player's moves from standard input, one a line (walk <units>,
// turn <degrees>, blink, wait <seconds>), runs the frames and prints what happens. An argument seeds Random.
public static class Program
{
	public const float WalkSpeed = 1.5f;
	static Doctor TheDoctor;
	static int LastPattern = -1;
	static bool WasLost = false, WasBlinking = false;
	static string[] Shown = new string[0];

	public static void Main(string[] args)
	{
		if (args.Length > 0)
			UnityEngine.Random.InitState(int.Parse(args[0]));
		PlayerPrefs.SetInt("Quality", 1);
		Begin();
		string line;
		while ((line = Console.ReadLine()) != null)
			Move(line);
	}

	// Builds the scene anew; the moves that follow play in it.
	public static Doctor Begin()
	{
		LastPattern = -1;
		WasLost = WasBlinking = false;
		Shown = new string[0];
		return TheDoctor = Scene.Build();
	}

	public static void Move(string line)
	{
		Transform player = TheDoctor.TimmyTR;
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float amount = 0;
		// number holds only for exactly two words whose second parses as a float with a dot, so
		// "walk 1,5" or "walk 1 2" falls through to "cannot read".
		bool number = words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out amount);
		if (words.Length == 0)
			return;
		else if (words[0] == "walk" && number)
			for (float walked = 0; walked < Math.Abs(amount); walked += WalkSpeed * Time.deltaTime)
			{
				// Each frame moves 1.5 × 0.02 = 0.03 units, so "walk 3" runs 100 frames; a
				// negative amount walks backwards.
				player.position += player.forward * (Math.Sign(amount) * WalkSpeed * Time.deltaTime);
				Frame();
			}
		else if (words[0] == "turn" && number)
		{
			// Multiplied on the left, the turn is about the world's vertical axis.
			player.rotation = Quaternion.Euler(0, amount, 0) * player.rotation;
			Frame();
		}
		else if (words[0] == "blink" && words.Length == 1)
		{
			TheDoctor.TimmyScript.Blink_Helper();
			Frame();
		}
		else if (words[0] == "wait" && number)
			for (float waited = 0; waited < amount; waited += Time.deltaTime)
				Frame();
		else
			Console.WriteLine("cannot read: " + line);
	}

	static void Frame()
	{
		Engine.Step();
		if (TheDoctor.Pattern != LastPattern)
			Say("doctor: pattern " + (LastPattern = TheDoctor.Pattern));
		if (TheDoctor.TimmyScript.Blinking && !WasBlinking)
			Say("Timmy blinks");
		WasBlinking = TheDoctor.TimmyScript.Blinking;
		// A texture is reported by its name and other content as text; Except against the last
		// frame's list reports a draw only in the frame it first appears.
		string[] shown = GUI.Drawn.Select(draw => draw.Content is Texture ? ((Texture)draw.Content).name : draw.Content.ToString()).ToArray();
		foreach (string content in shown.Except(Shown))
			Say("shows: " + content);
		Shown = shown;
		if (Game.Lost && !WasLost)
			Say("the game is lost");
		WasLost = Game.Lost;
	}

	static void Say(string text)
	{
		Console.WriteLine("{0,7:0.00}  {1}", Time.time, text);
	}
}
