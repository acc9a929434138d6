// The host's commands: what a finger, the UI's buttons, the back key and the Android side would do,
// and a look at the active scene. What they print goes to Player.output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
	public static class Commands
	{
		const int FramesAfter = 5;
		static Vector2 pointer;
		static bool pressed;

		public static void Run(string line)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return;
			try
			{
				switch (words[0])
				{
					case "click": Click(string.Join(" ", words.Skip(1))); break;
					case "key" when words.Length == 2 && words[1] == "escape": Player.PressKey(KeyCode.Escape); break;
					case "down": Press(Point(words), true); break;
					case "up": Press(Point(words), false); break;
					case "move": Move(Point(words)); break;
					case "tap":
						Press(Point(words), true);
						Player.Frames(1);
						Press(pointer, false);
						break;
					case "wait": Player.Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); return;
					case "native": Native(words[1], words.Skip(2).ToArray()); break;
					case "show": Show(); return;
					default: Player.output.Add("unknown command: " + line); return;
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Player.output.Add("unreadable command: " + line);
				return;
			}
			Player.Frames(FramesAfter);
		}

		static Vector2 Point(string[] words)
		{
			return new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
		}

		static void Press(Vector2 at, bool down)
		{
			pointer = at;
			pressed = down;
			Player.Pointer(at, down);
		}

		// A finger's move: ten frames along the way.
		static void Move(Vector2 to)
		{
			Vector2 from = pointer;
			for (int i = 1; i <= 10; i++)
			{
				Player.Pointer(from + (to - from) * (i / 10f), pressed);
				Player.Step();
			}
			pointer = to;
		}

		static void Click(string name)
		{
			Button button = Player.sceneObjects.Where(g => g.name == name && g.activeInHierarchy)
				.Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b && b.enabled);
			if (button)
				button.onClick.Invoke();
			else
				Player.output.Add("no active button " + name);
		}

		// Answers the newest callback that was handed to the Android side.
		static void Native(string method, string[] args)
		{
			AndroidJavaProxy callback = Player.androidCalls.Where(c => c.args != null).SelectMany(c => c.args).OfType<AndroidJavaProxy>().LastOrDefault();
			if (callback == null)
				Player.output.Add("no native callback waits");
			else
				callback.Invoke(method, args);
		}

		static void Show()
		{
			Player.output.Add("scene " + SceneManager.GetActiveScene().name);
			foreach (GameObject root in Player.sceneObjects.Where(g => g.transform.parent == null))
				Show(root.transform, "");
			foreach (string label in Player.labels)
				Player.output.Add("label " + label);
		}

		static void Show(Transform t, string indent)
		{
			GameObject g = t.gameObject;
			List<string> parts = new List<string> { indent + g.name, t.position.ToString() };
			if (!g.activeSelf)
				parts.Add("inactive");
			if (t.eulerAngles.z != 0)
				parts.Add("turned " + t.eulerAngles.z);
			SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
			if (sprite && sprite.sprite)
				parts.Add("sprite " + sprite.sprite.name + " order " + sprite.sortingOrder);
			Animator animator = g.GetComponent<Animator>();
			if (animator && animator.ToString() != "")
				parts.Add("animator " + animator);
			AudioSource audio = g.GetComponent<AudioSource>();
			if (audio && audio.isPlaying)
				parts.Add("playing " + audio.clip.name);
			Text text = g.GetComponent<Text>();
			if (text)
				parts.Add("text \"" + text.text + "\"");
			Player.output.Add(string.Join("  ", parts));
			foreach (Transform child in t)
				Show(child, indent + "  ");
		}
	}
}
