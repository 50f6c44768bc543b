// The example: starts a scene (by name or build index, default 0) and reads commands from standard
// input, one a line; after each it prints what the last frame drew and what happened.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string scene = args.Length > 0 ? args[0] : "0";
		Scenes.Start(int.TryParse(scene, out int index) ? index : Array.IndexOf(Scenes.Names, scene));
		Host.Frame();
		Print();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0) continue;
			try { Command(word); }
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is NullReferenceException)
			{
				Console.WriteLine("? " + line + ": " + e.Message);
				continue;
			}
			Print();
		}
	}

	/// <summary>Feeds one command's input to the next frame, then runs one more so that the print
	/// shows its result.</summary>
	static void Command(string[] word)
	{
		switch (word[0])
		{
			case "click": Host.Click(float.Parse(word[1]), float.Parse(word[2])); break;
			case "key": Host.KeyUp(Enum.Parse<KeyCode>(word[1])); break;
			case "button": Host.ButtonDown(word[1]); break;
			case "wait": Host.Frames(int.Parse(word[1])); return;
			case "send": GameObject.Find(word[1]).SendMessage(word[2], true); break;
			default: throw new ArgumentException("unknown command");
		}
		Host.Frames(2);
	}

	static void Print()
	{
		Console.WriteLine("--- scene " + Application.loadedLevel + " " + Scenes.Names[Application.loadedLevel] + ", time " + Time.time.ToString("0.00"));
		foreach (Control c in Host.Drawn) Console.WriteLine("  " + c);
		GameObject logo = GameObject.Find("Logo");
		if (logo != null) Console.WriteLine("  GUITexture [Logo] " + logo.GetComponent<GUITexture>().pixelInset);
		foreach (string e in Host.Events) Console.WriteLine("* " + e);
		Host.Events.Clear();
	}
}
