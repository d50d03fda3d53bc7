// Play: the start. It registers the build list, loads scene 0 (or the one named), then reads
// commands from standard input, one a line, and runs frames of the stand-in engine.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// Subscribing before BuildList.Start means the first scene's load is printed too.
		Engine.SceneLoaded += name => Console.WriteLine("scene " + name);
		BuildList.Start(args.Length > 0 ? args[0] : "0");
		string line;
		// Stops at a quit request from the game, at end of input or on the quit command.
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			// Text after # is dropped and repeated spaces give no empty words: "wait 1  # go"
			// becomes wait and 1.
			var words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			try
			{
				if (words[0] == "quit") break;
				Command(words);
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
			{
				// A missing argument (IndexOutOfRangeException) or a number that does not parse
				// (FormatException), as in "wait" or "wait x", prints the line back after a
				// question mark; other exceptions are not caught here.
				Console.WriteLine("? " + line.Trim());
			}
		}
		return 0;
	}

	/// <summary>
	/// Invariant culture, so "0.5" reads as a half whatever the machine's locale.
	/// </summary>
	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	static void Command(string[] words)
	{
		switch (words[0])
		{
			// Engine.Run turns seconds into frames at 60 a second, rounded and at least one: wait
			// 0.5 runs 30 frames, wait 0 runs 1.
			case "wait": Engine.Run(Number(words[1])); break;
			case "press": Input.Press(words[1]); break;
			case "hold": Input.Press(words[1], true); break;
			case "release": Input.Release(words[1]); break;
			case "axis": Input.SetAxis(words[1], Number(words[2])); break;
			case "send":
				var target = GameObject.Find(words[1]);
				if (target == null) Console.WriteLine("no active object " + words[1]);
				else target.SendMessage(words[2]);
				break;
			case "show": Console.Write(Show()); break;
			default: Console.WriteLine("? " + string.Join(" ", words)); break;
		}
	}

	/// <summary>What is on screen: the scene, time, screen, OnGUI's labels and each active object.</summary>
	public static string Show()
	{
		var text = new StringBuilder();
		text.AppendLine($"{Application.loadedLevelName}, time {Time.time.ToString("0.##", CultureInfo.InvariantCulture)}, " +
			$"screen {Screen.width}x{Screen.height} {(Screen.fullScreen ? "full screen" : "windowed")}");
		foreach (var label in Engine.Labels) text.AppendLine($"  label \"{label}\"");
		foreach (var g in Engine.Objects.Where(g => g.activeInHierarchy))
		{
			text.Append("  " + g.name + " " + g.transform.position);
			float angle = g.transform.rotation.eulerAngles.z;
			// Angles within 0.05 degree of 0 or 360 count as unrotated, so 359.97 prints no rot.
			if (angle > 0.05f && angle < 359.95f) text.Append(" rot " + angle.ToString("0.#", CultureInfo.InvariantCulture));
			if (g.GetComponent<Camera>() is Camera cam) text.Append(" camera rect " + cam.rect);
			if (g.GetComponent<Renderer>() is Renderer r)
			{
				if (!r.enabled) text.Append(" hidden");
				if (r is SpriteRenderer s) text.Append(" sprite " + s.sprite?.name);
				if (r is SpriteRenderer c && !c.color.Equals(Color.white)) text.Append(" color " + c.color);
				if (r.sharedMaterial.color.a < 1) text.Append(" material " + r.sharedMaterial.color);
				var offset = r.sharedMaterial.GetTextureOffset("_MainTex");
				if (offset.magnitude > 0) text.Append(" offset " + offset);
			}
			if (g.GetComponent<Animator>() is Animator a && a.GetBool("isSelected")) text.Append(" isSelected");
			// Prints muted once for each muted AudioSource on the object.
			foreach (var source in g.GetComponents<AudioSource>().Where(s => s.mute)) text.Append(" muted");
			text.AppendLine();
		}
		return text.ToString();
	}
}
