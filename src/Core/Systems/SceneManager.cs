using UnityEngine;

namespace Core.Systems
{
	/// <summary>
	/// Switches between the rooms of a scene.
	/// </summary>
	public static class SceneManager
	{
		/// <summary>
		/// That room becomes the current one and the only active one.
		/// </summary>
		public static void SetScene(InteractiveSystem scene)
		{
			foreach (InteractiveSystem room in Object.FindObjectsOfType<InteractiveSystem>(true))
			{
				room.gameObject.SetActive(room == scene);
			}
		}
	}
}
