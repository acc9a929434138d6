// Stand-in for the Unity player: the build scenes, the frame loop that sends the engine's messages,
// and what the host feeds in (pointer, keys) and reads out (what the game did).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Player
	{
		public const float FrameTime = 1f / 60;

		public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		// What the game did since the host last cleared it: logs, sounds, native calls, URLs, scene loads, a quit.
		public static readonly List<string> output = new List<string>();
		public static readonly List<string> labels = new List<string>();
		public static readonly List<AndroidCall> androidCalls = new List<AndroidCall>();
		// The prefabs that Resources.Load serves, by their path in a Resources folder.
		public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static bool building;
		internal static Scene activeScene;
		static int pendingScene;
		static AsyncOperation pendingLoad;
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		public static IEnumerable<GameObject> sceneObjects { get { return objects.ToArray(); } }

		internal static int IndexOf(string name) { return scenes.FindIndex(s => s.name == name); }

		// The load is done at the start of the next frame, as in Unity.
		internal static AsyncOperation Load(int index)
		{
			if (index < 0 || index >= scenes.Count)
			{
				Debug.LogError("Scene " + index + " is not in the build");
				return new AsyncOperation();
			}
			pendingScene = index;
			return pendingLoad = new AsyncOperation();
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count && !quit; i++)
				Step();
		}

		public static void Wait(float seconds) { Frames(Mathf.CeilToInt(seconds / FrameTime)); }

		public static void Step()
		{
			if (pendingLoad != null)
				LoadNow();
			Time.frameCount++;
			Time.time += FrameTime;
			Input.mouseDown = Input.mouseHeld && !Input.mouseWasHeld;
			Input.mouseUp = !Input.mouseHeld && Input.mouseWasHeld;
			Input.mouseWasHeld = Input.mouseHeld;
			labels.Clear();
			Send("Start", b => !b.started && (b.started = true));
			Send("Update", b => b.started);
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
					coroutines.Remove(c);
				else if (c.ready)
					Run(c.Resume);
			coroutines.RemoveAll(c => c.done);
			Send("LateUpdate", b => b.started);
			Send("OnGUI", b => b.started);
			Input.keysDown.Clear();
			foreach (Object o in destroyQueue.ToArray())
				DestroyNow(o);
			destroyQueue.Clear();
		}

		static void Send(string message, Func<MonoBehaviour, bool> when)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.destroyed && b.awoken && b.isActiveAndEnabled && when(b))
					Call(b, message);
		}

		// Unity finds a message by name at any access level, in the class or the classes below it.
		static void Call(MonoBehaviour b, string message)
		{
			if (!messages.TryGetValue((b.GetType(), message), out MethodInfo method))
			{
				for (Type t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages[(b.GetType(), message)] = method;
			}
			if (method != null)
				Run(() => method.Invoke(b, null));
		}

		// As in Unity, an exception is logged and the frame goes on.
		static void Run(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				output.Add("exception " + inner.GetType().Name + ": " + inner.Message + " " + inner.StackTrace?.Split('\n')[0].Trim());
			}
		}

		// Awake for what has not had it yet, once its object is active: at once for what is added or
		// copied at run time, after the whole scene for a scene's objects.
		internal static void Activate(GameObject root)
		{
			if (building || root.asset)
				return;
			foreach (GameObject g in root.Tree(false))
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
					if (!b.awoken && !b.destroyed)
					{
						b.awoken = true;
						Call(b, "Awake");
					}
		}

		static void LoadNow()
		{
			foreach (Object o in destroyQueue)
				DestroyNow(o);
			destroyQueue.Clear();
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.persistent).ToArray())
				DestroyNow(g);
			AsyncOperation op = pendingLoad;
			pendingLoad = null;
			activeScene = new Scene { buildIndex = pendingScene, name = scenes[pendingScene].name };
			int first = objects.Count;
			building = true;
			try
			{
				scenes[pendingScene].build();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject g in objects.Skip(first).Where(g => g.transform.parent == null).ToArray())
				Activate(g);
			op.isDone = true;
			output.Add("scene " + activeScene.name);
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed)
				return;
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform)
					DestroyNow(child.gameObject);
				foreach (Component c in g.components.ToArray())
					DestroyNow(c);
				g.transform.parent?.Detach(g.transform);
				objects.Remove(g);
			}
			else if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				behaviours.Remove(c as MonoBehaviour);
			}
			o.destroyed = true;
		}

		// A prefab: kept out of the scene, never sent messages, and copied by Instantiate.
		public static GameObject MakeAsset(GameObject prefab)
		{
			foreach (GameObject g in prefab.Tree(true))
			{
				g.asset = true;
				objects.Remove(g);
			}
			behaviours.RemoveAll(b => b.gameObject.asset);
			return prefab;
		}

		// The pointer as the mouse: world coordinates, through the main camera to the screen.
		public static void Pointer(Vector2 world, bool pressed)
		{
			Input.mousePosition = Camera.main.WorldToScreenPoint(world);
			Input.mouseHeld = pressed;
		}

		public static void PressKey(KeyCode key) { Input.keysDown.Add(key); }

		// The player closes: the preferences are written, as Unity does then.
		public static void Close() { PlayerPrefs.Save(); }

		// Ends every object, kept ones too, for a fresh start in the same process; the preferences are read again.
		public static void Reset()
		{
			PlayerPrefs.store = null;
			foreach (GameObject g in objects.ToArray())
				DestroyNow(g);
			destroyQueue.Clear();
			coroutines.Clear();
			output.Clear();
			labels.Clear();
			androidCalls.Clear();
			pendingLoad = null;
			quit = false;
			Input.mouseHeld = Input.mouseWasHeld = false;
			Input.keysDown.Clear();
		}
	}
}
