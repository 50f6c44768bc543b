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
			if (line.Trim().Length == 0) continue;
			try { Command(line); }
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
	public static void Command(string line)
	{
		string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (word[0])
		{
			case "click": Host.Click(float.Parse(word[1]), float.Parse(word[2])); break;
			case "key": Host.KeyUp(Enum.Parse<KeyCode>(word[1])); break;
			case "button": Host.ButtonDown(word[1]); break;
			case "wait": Host.Frames(int.Parse(word[1])); return;
			case "send": GameObject.Find(word[1]).SendMessage(word[2], true); break;
			case "drive": Car().rigidbody.velocity = Car().transform.forward * (float.Parse(word[1]) / 3.6f); break;
			case "touch": Car().gameObject.SendMessage("OnTriggerEnter", Collider(word[1])); break;
			case "leave": Car().gameObject.SendMessage("OnTriggerExit", Collider(word[1])); break;
			case "hit": Hit(float.Parse(word[1]), word.Length > 2 ? float.Parse(word[2]) : 0); break;
			case "ask": Ask(word[1]); break;
			case "lap": GameObject.Find("_RaceManager").SendMessage("OnTriggerEnter", Car().GetComponent<Collider>()); break;
			default: throw new ArgumentException("unknown command");
		}
		Host.Frames(2);
	}

	/// <summary>The requests the phone's touch controls (not in this code) make of the race.</summary>
	static void Ask(string request)
	{
		switch (request)
		{
			case "reset": microTrans.resetCar = true; break;
			case "pause": microTrans.pauseGame = true; break;
			case "view": microTrans.changeView = false; break;
			case "help": InGameGUI.Instance.isHelpMenuOn = true; break;
			default: throw new ArgumentException("unknown request");
		}
	}

	static Transform Car() { return GameObject.FindGameObjectWithTag("Player").transform; }

	/// <summary>A collider of the track with that tag, as the physics engine hands it to a trigger.</summary>
	static Collider Collider(string tag)
	{
		var o = new GameObject(tag + " area") { tag = tag };
		return o.AddComponent<Collider>();
	}

	/// <summary>The player's car and the first rival meet at a speed, head-on or at an angle in degrees.</summary>
	static void Hit(float speed, float degrees)
	{
		GameObject rival = GameObject.Find("RivalCar1");
		Vector3 velocity = Car().forward * speed;
		Vector3 normal = Quaternion.Euler(0, degrees, 0) * -Car().forward;
		Car().gameObject.SendMessage("OnCollisionEnter", new Collision { rigidbody = rival.GetComponent<Rigidbody>(), contacts = new[] { new ContactPoint { normal = normal } }, relativeVelocity = velocity });
		rival.SendMessage("OnCollisionEnter", new Collision { rigidbody = Car().rigidbody, contacts = new[] { new ContactPoint { normal = -normal } }, relativeVelocity = -velocity });
	}

	static void Print()
	{
		Console.WriteLine("--- scene " + Application.loadedLevel + " " + Scenes.Names[Application.loadedLevel] + ", time " + Time.time.ToString("0.00"));
		foreach (Control c in Host.Drawn) Console.WriteLine("  " + c);
		if (GameObject.Find("_RaceManager") != null) PrintRace();
		GameObject logo = GameObject.Find("Logo");
		if (logo != null) Console.WriteLine("  GUITexture [Logo] " + logo.GetComponent<GUITexture>().pixelInset);
		foreach (string e in Host.Events) Console.WriteLine("* " + e);
		Host.Events.Clear();
	}

	/// <summary>What a renderer would show of the race.</summary>
	static void PrintRace()
	{
		Camera cam = Camera.current;
		Console.WriteLine("  camera " + cam.gameObject.name + " at " + cam.transform.position + " rotation " + cam.transform.eulerAngles + " fov " + cam.fov.ToString("0.#"));
		Transform shadow = Car().FindChild("BlobShadow"), sprite = GameObject.Find("Billboard").transform;
		Console.WriteLine("  car at " + Car().position + " speed " + (Car().rigidbody.velocity.magnitude * 3.6f).ToString("0") + " km/h; shadow at " + shadow.position + " rotation " + shadow.eulerAngles);
		Console.WriteLine("  billboard rotation " + sprite.eulerAngles + ", sprite offset " + sprite.GetComponent<Renderer>().material.GetTextureOffset("_MainTex"));
	}
}
