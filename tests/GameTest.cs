using System.Linq;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the example does, on fresh preferences, and drives it with the example's commands.
public abstract class GameTest
{
	protected GameTest()
	{
		Player.Reset();
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Scenes.Start();
	}

	// Output holds what these commands made the game do.
	protected static void Run(params string[] commands)
	{
		Player.output.Clear();
		foreach (string command in commands)
			Commands.Run(command);
	}

	protected static void Drag(string from, string to)
	{
		Run("down " + from, "move " + to, "up " + to);
	}

	protected static bool Said(string text)
	{
		return Player.output.Any(line => line.Contains(text));
	}

	// A path of names from a root object, such as "Room1/Sam/Left".
	protected static GameObject Obj(string path)
	{
		string[] names = path.Split('/', 2);
		Transform root = Player.sceneObjects.First(g => g.name == names[0] && g.transform.parent == null).transform;
		return names.Length == 1 ? root.gameObject : root.Find(names[1]).gameObject;
	}

	protected static T Get<T>(string path)
	{
		return Obj(path).GetComponent<T>();
	}
}
