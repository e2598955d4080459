// Starts the game as the player does: loads "Splash" and runs the frames, driven by typed commands.
using System;
using System.Globalization;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

// An optional first argument replaces JAllIDS.GameDataXmlUrl before the scenes are registered and
// the first scene loads.
if (args.Length > 0) JAds.JAllIDS.GameDataXmlUrl = args[0];
Scenes.Register();
Host.Load("Splash");
Host.Frame();
string line;
while ((line = Console.ReadLine()) != null)
{
	// Splitting at most once keeps everything after the first space as one argument, so "click
	// Play 1" looks for a button named "Play 1".
	var parts = line.Trim().Split(' ', 2);
	var arg = parts.Length > 1 ? parts[1].Trim() : "";
	switch (parts[0])
	{
		case "click":
			if (!Host.Click(arg)) Console.WriteLine("no active button named " + arg);
			Host.Frame();
			break;
		case "wait":
			// Seconds are parsed with the invariant culture, so "1.5" means one and a half in any
			// locale; a non-number throws and ends the program.
			Host.Run(float.Parse(arg, CultureInfo.InvariantCulture));
			break;
		case "away":
			Host.Away(float.Parse(arg, CultureInfo.InvariantCulture));
			break;
		case "touch":
			var touch = arg.Split(' ');
			// Expects a phase, X and Y, as in "began 100 50"; the phase is matched ignoring case,
			// and fewer than three words throws.
			Host.Touch(Enum.Parse<TouchPhase>(touch[0], true), float.Parse(touch[1], CultureInfo.InvariantCulture), float.Parse(touch[2], CultureInfo.InvariantCulture));
			Host.Frame();
			Console.WriteLine(Axis("Horizontal") + ", " + Axis("Vertical"));
			break;
		case "key":
			Host.KeyUp(Enum.Parse<KeyCode>(arg, true));
			Host.Frame();
			break;
		case "look":
			Console.WriteLine(Host.Look());
			break;
		case "quit":
			return;
		case "":
			break;
		default:
			Console.WriteLine("commands: click NAME, wait SECONDS, away SECONDS, touch PHASE X Y, key NAME, look, quit");
			break;
	}
}

// The axis as the game reads it; adding 0 prints -0 as 0.
static string Axis(string name) => name + " " + (CrossPlatformInputManager.GetAxis(name) + 0f).ToString(CultureInfo.InvariantCulture);
