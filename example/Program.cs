// Reads commands from standard input, one a line, and plays the game on the stand-in engine.
using System;
using System.Globalization;
using UnityEngine;

static class Program {
	/// <summary>
	/// Invariant culture makes "0.5" parse the same under every locale; a malformed or missing
	/// number throws, and the catch below prints its message.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Main() {
		Scenes.Register();
		string line;
		while ((line = Console.ReadLine()) != null) {
			var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0) continue;
			try {
				switch (a[0]) {
				// A numeric argument is boxed as an int so Engine.Load loads by index; any other
				// word, such as Store, loads by the name Scenes registered.
				case "load": Engine.Load(int.TryParse(a[1], out var n) ? (object)n : a[1]); break;
				case "tap": Engine.Tap(F(a[1]), F(a[2])); break;
				case "key": Engine.Press(Enum.Parse<KeyCode>(a[1])); break;
				case "axis": Engine.Axis(a[1], F(a[2])); break;
				case "wait": Engine.Run(F(a[1])); break;
				case "screen":
					foreach (var d in Engine.drawn) Console.WriteLine(d);
					foreach (var g in Engine.scene)
						if (g.GetComponent<TextMesh>() != null) Console.WriteLine("text \"" + g.GetComponent<TextMesh>().text + "\" on " + g.name);
					break;
				case "pref":
					// A value that parses as an int is stored as an int and any other as a string;
					// with no value, the stored string is printed, else the stored int as text,
					// and 0 for a key never set.
					if (a.Length > 2 && int.TryParse(a[2], out var v)) PlayerPrefs.SetInt(a[1], v);
					else if (a.Length > 2) PlayerPrefs.SetString(a[1], a[2]);
					else Console.WriteLine(a[1] + " = " + PlayerPrefs.GetString(a[1], PlayerPrefs.GetInt(a[1]).ToString()));
					break;
				default: Console.WriteLine("unknown command: " + a[0]); break;
				}
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
	}
}
