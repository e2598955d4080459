// Starts the game as the player does: loads "Splash" and runs the frames, driven by typed commands.
using System;
using System.Globalization;
using UnityEngine;

Scenes.Register();
Host.Load("Splash");
Host.Frame();
string line;
while ((line = Console.ReadLine()) != null)
{
	var parts = line.Trim().Split(' ', 2);
	var arg = parts.Length > 1 ? parts[1].Trim() : "";
	switch (parts[0])
	{
		case "click":
			if (!Host.Click(arg)) Console.WriteLine("no active button named " + arg);
			Host.Frame();
			break;
		case "wait":
			Host.Run(float.Parse(arg, CultureInfo.InvariantCulture));
			break;
		case "away":
			Host.Away(float.Parse(arg, CultureInfo.InvariantCulture));
			break;
		case "look":
			Console.WriteLine(Host.Look());
			break;
		case "quit":
			return;
		case "":
			break;
		default:
			Console.WriteLine("commands: click NAME, wait SECONDS, away SECONDS, look, quit");
			break;
	}
}
