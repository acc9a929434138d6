using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using Core.Enitites;
using Misc.Inputs;

namespace Core.Systems
{
	/// <summary>
	/// The root of one room. It turns the pointers into picks, drags, drops and taps for the
	/// entities registered to it, and updates its objects each frame.
	/// </summary>
	public class InteractiveSystem : MonoBehaviour
	{
		/// <summary>
		/// How far, in world units, a press may go from where it began and still be a tap.
		/// </summary>
		const float TAP_DISTANCE = 0.2f;

		readonly List<IEntity> entities = new List<IEntity>();
		readonly Dictionary<int, IObject> dragging = new Dictionary<int, IObject>();
		readonly Dictionary<int, Vector2> pressedAt = new Dictionary<int, Vector2>();

		void Start()
		{
			foreach (IEntity entity in GetComponentsInChildren<IEntity>())
			{
				entity.SetISystem(this);
			}
		}

		public void Register(IEntity entity)
		{
			if (!entities.Contains(entity))
				entities.Add(entity);
		}

		public void Unregister(IEntity entity)
		{
			entities.Remove(entity);
		}

		void Update()
		{
			foreach (Pointer pointer in PointerInput.GetPointers())
			{
				if (pointer.phase == TouchPhase.Began)
					OnPointerDown(pointer);
				else if (pointer.phase == TouchPhase.Ended || pointer.phase == TouchPhase.Canceled)
					OnPointerUp(pointer);
				else
					OnPointerDrag(pointer);
			}
			foreach (IObject obj in entities.OfType<IObject>().ToArray())
			{
				if (obj && obj.isActiveAndEnabled)
					obj.IUpdate();
			}
		}

		void OnPointerDown(Pointer pointer)
		{
			pressedAt[pointer.id] = pointer.position;
			foreach (IObject obj in ObjectsAt(pointer.position))
			{
				IObject picked = obj.OnPointerDown(pointer.position, pointer.id);
				if (picked)
				{
					dragging[pointer.id] = picked;
					return;
				}
			}
		}

		void OnPointerDrag(Pointer pointer)
		{
			Vector2 start;
			if (pressedAt.TryGetValue(pointer.id, out start) && Vector2.Distance(start, pointer.position) > TAP_DISTANCE)
				pressedAt.Remove(pointer.id);
			IObject obj;
			if (!dragging.TryGetValue(pointer.id, out obj))
				return;
			obj = obj ? obj.OnPointerDrag(pointer.position, pointer.id) : null;
			if (obj)
				dragging[pointer.id] = obj;
			else
				dragging.Remove(pointer.id);
		}

		/// <summary>
		/// Ends the drag; a press that never went from where it began is a tap too.
		/// </summary>
		void OnPointerUp(Pointer pointer)
		{
			IObject obj;
			if (dragging.TryGetValue(pointer.id, out obj) && obj)
				obj.OnPointerUp(pointer.position, pointer.id);
			dragging.Remove(pointer.id);
			Vector2 start;
			if (pressedAt.TryGetValue(pointer.id, out start) && Vector2.Distance(start, pointer.position) <= TAP_DISTANCE)
			{
				foreach (IObject tapped in ObjectsAt(pointer.position))
				{
					if (tapped.OnTap(pointer.position, pointer.id))
						break;
				}
			}
			pressedAt.Remove(pointer.id);
		}

		List<IObject> ObjectsAt(Vector2 point)
		{
			return FrontMostFirst(entities.OfType<IObject>().Where(o => o && o.isActiveAndEnabled && o.IsOverlapPoint(point)));
		}

		/// <summary>
		/// Front-most is the one drawn on top: the higher sorting order, then the deeper in the
		/// hierarchy.
		/// </summary>
		public static List<T> FrontMostFirst<T>(IEnumerable<T> entities) where T : Component
		{
			return entities.OrderByDescending(e => SortingOrder(e)).ThenByDescending(e => Depth(e.transform)).ToList();
		}

		static int SortingOrder(Component c)
		{
			SortingGroup group = c.GetComponentInParent<SortingGroup>();
			if (group)
				return group.sortingOrder;
			SpriteRenderer sprite = c.GetComponent<SpriteRenderer>();
			return sprite ? sprite.sortingOrder : 0;
		}

		static int Depth(Transform t)
		{
			int depth = 0;
			for (; t; t = t.parent)
				depth++;
			return depth;
		}
	}
}
