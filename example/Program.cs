// The start: plays the Unity player for the game. It builds the build scenes, loads scene 0, then takes
// commands from standard input, one a line, and prints what the game did after each.
using System;
using System.Linq;
using UnityEngine;

namespace Example
{
	static class Program
	{
		static void Main(string[] args)
		{
			if (args.Contains("--offline"))
				Application.internetReachability = NetworkReachability.NotReachable;
			Scenes.Start();
			Print();
			string line;
			while (!Player.quit && (line = Console.ReadLine()) != null)
			{
				Commands.Run(line);
				Print();
			}
			Player.Close();
		}

		static void Print()
		{
			foreach (string line in Player.output)
				Console.WriteLine(line);
			Player.output.Clear();
		}
	}
}
