/*
 * Builds a new list on each call from Unity's Input and Camera.main. InteractiveSystem.Update
 * reads it every frame and routes each pointer to press, drag or release by its phase, keyed by
 * id.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Misc.Inputs
{
	public struct Pointer
	{
		public int id;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// This frame's pointers in world coordinates: each touch by its fingerId, else the mouse as
	/// pointer 0.
	/// </summary>
	public static class PointerInput
	{
		public static List<Pointer> GetPointers()
		{
			List<Pointer> pointers = new List<Pointer>();
			Camera camera = Camera.main;
			if (Input.touchCount > 0)
			{
				foreach (Touch touch in Input.touches)
					pointers.Add(new Pointer { id = touch.fingerId, position = camera.ScreenToWorldPoint(touch.position), phase = touch.phase });
			}
			else if (Input.GetMouseButtonDown(0) || Input.GetMouseButton(0) || Input.GetMouseButtonUp(0))
			{
				// Down is checked before up, so a click pressed and released within one frame
				// reports only Began. A held button reports Moved even when the mouse is still.
				TouchPhase phase = Input.GetMouseButtonDown(0) ? TouchPhase.Began : Input.GetMouseButtonUp(0) ? TouchPhase.Ended : TouchPhase.Moved;
				pointers.Add(new Pointer { id = 0, position = camera.ScreenToWorldPoint(Input.mousePosition), phase = phase });
			}
			return pointers;
		}
	}
}
