// A plain stand-in for the Unity engine, written for this project from the scripts' calls, not Unity's code.
// Levels, frames, time, screen and input, and the command loop through which a player plays.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		// The host's builders: what each level's scene holds.
		public static readonly List<Action> Levels = new List<Action>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static TextWriter output = Console.Out;
		static int pendingLevel = -1;

		public static void LoadLevel(int index)
		{
			pendingLevel = index;
		}

		// Play ends: every object is destroyed and the devices are let go.
		public static void Quit()
		{
			// Unity's Application.Quit ends the player. This stub keeps running and instead
			// removes every object, drops any queued level and releases held input, which
			// Program.Start relies on to begin anew.
			foreach (GameObject g in GameObject.scene.ToArray())
				g.Remove();
			doomed.Clear();
			pendingLevel = -1;
			Input.Clear();
		}

		internal static void Print(string line)
		{
			output.WriteLine(line);
		}

		static List<MonoBehaviour> Scripts()
		{
			return GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		}

		public static void Frame()
		{
			Time.timeSinceLevelLoad += Time.deltaTime;
			for (List<MonoBehaviour> due; (due = Scripts().FindAll(s => !s.started)).Count > 0;)
				foreach (MonoBehaviour script in due)
				{
					script.started = true;
					script.Call("Start", null);
				}
			Physics2D.Step();
			foreach (MonoBehaviour script in Scripts().Where(s => s.started))
				script.Call("Update", null);
			GUI.drawn.Clear();
			foreach (MonoBehaviour script in Scripts().Where(s => s.started))
				script.Call("OnGUI", null);
			foreach (GameObject g in doomed.ToArray())
				g.Remove();
			doomed.Clear();
			Input.EndFrame();
			if (pendingLevel < 0)
				return;
			int level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject g in GameObject.scene.ToArray())
				if (!g.Kept)
					g.Remove();
			Time.timeSinceLevelLoad = 0;
			Levels[level]();
			Print("Loaded level " + level);
		}

		// Plays a player's commands, one a line; all the stand-in prints goes to output.
		public static void Run(TextReader input, TextWriter output)
		{
			Application.output = output;
			for (string line; (line = input.ReadLine()) != null;)
			{
				string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
					continue;
				try
				{
					Play(words);
				}
				catch (Exception e) when (e is FormatException || e is OverflowException || e is IndexOutOfRangeException)
				{
					Print("bad command: " + line);
				}
			}
		}

		static void Play(string[] words)
		{
			switch (words[0])
			{
				case "frames":
					for (int n = words.Length > 1 ? int.Parse(words[1]) : 1; n > 0; n--)
						Frame();
					break;
				case "click":
					bool counted = words.Length > 2 && int.TryParse(words[1], out GUI.pressIndex);
					if (!counted)
						GUI.pressIndex = 1;
					GUI.press = string.Join(" ", words.Skip(counted ? 2 : 1));
					GUI.pressed = false;
					Frame();
					if (!GUI.pressed)
						Print("no button " + GUI.press);
					GUI.press = null;
					break;
				case "click-at":
					Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]));
					Press("mouse0");
					break;
				case "right-click":
					Press("mouse1");
					break;
				case "mouse":
					Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]));
					break;
				case "hold":
					Input.Hold(words[1], true);
					break;
				case "release":
					Input.Hold(words[1], false);
					break;
				case "show":
					GUI.drawn.ForEach(Print);
					foreach (GameObject g in GameObject.scene.Where(g => g.GetComponent<Renderer>() != null))
					{
						Vector3 p = Camera.main.WorldToScreenPoint(g.transform.position);
						Print(string.Format("object {0} {1} {2}", g.name, Math.Round(p.x), Math.Round(p.y)));
					}
					break;
				default:
					Print("unknown command: " + string.Join(" ", words));
					break;
			}
		}

		static float Number(string word)
		{
			return float.Parse(word, NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		static void Press(string button)
		{
			Input.Hold(button, true);
			Frame();
			Input.Hold(button, false);
		}
	}

	public static class Time
	{
		/// <summary>
		/// The frame time is fixed at 0.02 seconds, unlike Unity, where deltaTime is the measured
		/// time since the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is a fixed 1024 by 768, unlike Unity, which reports the real screen size.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public enum KeyCode { A, D, S, W, UpArrow, DownArrow, RightArrow, LeftArrow }

	public static class Input
	{
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly bool[] buttons = new bool[2], down = new bool[2];

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		/// <summary>
		/// Only buttons 0 and 1 exist here, so button 2 throws, unlike Unity, which also reads the
		/// middle button as 2.
		/// </summary>
		public static bool GetMouseButton(int button) { return buttons[button]; }
		public static bool GetMouseButtonDown(int button) { return down[button]; }

		// Holds or lets go of a key by its KeyCode name, or of the mouse button mouse0 or mouse1.
		internal static void Hold(string name, bool held)
		{
			int button = name == "mouse0" ? 0 : name == "mouse1" ? 1 : -1;
			if (button >= 0)
			{
				down[button] = held && !buttons[button];
				buttons[button] = held;
			}
			else if (Enum.TryParse(name, out KeyCode key) && Enum.IsDefined(key))
			{
				if (held)
					keys.Add(key);
				else
					keys.Remove(key);
			}
			else
				Application.Print("unknown key: " + name);
		}

		internal static void EndFrame() { Array.Clear(down); }

		internal static void Clear()
		{
			keys.Clear();
			Array.Clear(buttons);
			EndFrame();
		}
	}
}
