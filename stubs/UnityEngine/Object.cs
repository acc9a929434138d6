// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !Dead(o); }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || Dead(a) && Dead(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && Dead(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the bare name, where Unity's ToString also adds the type in parentheses.
		/// </summary>
		public override string ToString() { return name; }
		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		// The object goes at the end of the frame, as in Unity.
		public static void Destroy(Object o) { Player.destroyQueue.Add(o); }

		public static void DontDestroyOnLoad(Object o)
		{
			(o as GameObject ?? ((Component)o).gameObject).transform.root.gameObject.persistent = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

		public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
		{
			// Only components are searched, so FindObjectsOfType<GameObject>() gives an empty
			// array here, unlike Unity, which returns the game objects themselves.
			return Player.objects.Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}

		public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, null); }

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			bool building = Player.building;
			Player.building = true;
			GameObject copy = CloneTree(source, parent, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				CopyFields(pair.Key, pair.Value, map);
			Player.building = building;
			if (copy.activeInHierarchy)
				Player.Activate(copy);
			return (T)map[original];
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			// The rotation argument is ignored and the copy keeps the original's local angle,
			// unlike Unity, which sets the copy's rotation to it.
			T copy = Instantiate(original, parent);
			(copy as GameObject ?? ((Component)(Object)copy).gameObject).transform.position = position;
			return copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { activeSelfValue = source.activeSelf };
			Transform from = source.transform, to = copy.transform;
			to.SetParent(parent, false);
			to.localPosition = from.localPosition;
			to.localAngle = from.localAngle;
			to.localScale = from.localScale;
			map[source] = copy;
			map[from] = to;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
				map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform child in from)
				CloneTree(child.gameObject, to, map);
			return copy;
		}

		// Copies what Unity serializes: the engine's own state, and the game's public or [SerializeField] fields.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute)) || !engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
						continue;
					object value = f.GetValue(from);
					// A field holding an instance of a plain [Serializable] class makes Remap
					// return false, so the copy keeps its own initial value, whereas Unity copies
					// such a field's contents.
					if (Remap(ref value, map))
						f.SetValue(to, value);
				}
			}
		}

		// False for what Unity would not serialize, which keeps the copy's own initial value.
		static bool Remap(ref object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				value = map.TryGetValue(o, out Object mapped) ? mapped : o;
			else if (value is UnityEvent e)
				value = e.Remapped(map);
			else if (value is IList source && (value is Array || value.GetType().IsGenericType))
			{
				IList copy = value is Array a ? Array.CreateInstance(a.GetType().GetElementType(), a.Length) : (IList)Activator.CreateInstance(value.GetType());
				for (int i = 0; i < source.Count; i++)
				{
					object item = source[i];
					Remap(ref item, map);
					if (copy is Array) copy[i] = item; else copy.Add(item);
				}
				value = copy;
			}
			else if (value != null && !value.GetType().IsValueType && !(value is string))
				return false;
			return true;
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool activeSelfValue = true, persistent, asset;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Player.objects.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (!was && activeInHierarchy)
				Player.Activate(this);
		}

		internal Component Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour b)
				Player.behaviours.Add(b);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type needed in r.types.Where(n => GetComponent(n) == null))
					AddComponent(needed);
			Component c = Attach((Component)Activator.CreateInstance(type, true));
			if (activeInHierarchy)
				Player.Activate(this);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return Tree(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray(); }

		/// <summary>
		/// This also finds components on inactive parents, unlike Unity's default form, which
		/// returns only components on active game objects.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
				foreach (T c in t.gameObject.components.OfType<T>())
					return c;
			return default(T);
		}

		// This object and those below it, depth first; an inactive branch is left out unless asked for.
		internal IEnumerable<GameObject> Tree(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				yield break;
			yield return this;
			foreach (Transform child in transform)
				foreach (GameObject g in child.gameObject.Tree(includeInactive))
					yield return g;
		}

		public static GameObject Find(string name)
		{
			// The name is matched whole, so a "/"-separated path finds only an object literally
			// named so, unlike Unity, which walks such a path down the hierarchy.
			return Player.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		// Runs the routine at once up to its first yield, as Unity does; an inactive object starts none.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine(this, routine);
			Player.coroutines.Add(c);
			c.Resume();
			return c;
		}
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waitingFor;
		float resumeAt;
		int yieldedIn;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		internal bool done { get { return stack.Count == 0; } }

		internal bool ready
		{
			get
			{
				if (Time.frameCount <= yieldedIn)
					return false;
				// A yielded Coroutine is neither an AsyncOperation nor a WaitForSeconds, so the
				// caller resumes on the next frame rather than waiting for that coroutine to end
				// as in Unity.
				return waitingFor is AsyncOperation op ? op.isDone : Time.time >= resumeAt;
			}
		}

		// A yielded IEnumerator runs nested, from the same frame on.
		internal void Resume()
		{
			while (stack.Count > 0)
			{
				if (!stack.Peek().MoveNext())
				{
					stack.Pop();
					continue;
				}
				waitingFor = stack.Peek().Current;
				if (waitingFor is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				yieldedIn = Time.frameCount;
				resumeAt = waitingFor is WaitForSeconds w ? Time.time + w.seconds : 0;
				return;
			}
		}
	}
}
