// Stand-in for the Unity engine: UnityEngine.UI's Text, Image and Button, and UnityEvent. Nothing is drawn;
// the host presses a button by invoking its onClick.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }

		// A copied object's listeners call the copies of the objects they called.
		internal UnityEvent Remapped(Dictionary<Object, Object> map)
		{
			var copy = (UnityEvent)Activator.CreateInstance(GetType());
			copy.listeners.AddRange(listeners.Select(l => l.Target is Object o && map.TryGetValue(o, out Object to)
				? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), to, l.Method) : l));
			return copy;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent : Events.UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}
