using UnityEngine;

namespace Library.Extensions
{
	public static class TransformExtensions
	{
		/// <summary>
		/// The first child of that name at any depth, depth first.
		/// </summary>
		public static Transform FindDeepChild(this Transform parent, string name)
		{
			foreach (Transform child in parent)
			{
				if (child.name == name)
					return child;
				Transform found = child.FindDeepChild(name);
				if (found)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Follows the path of names down from this transform.
		/// </summary>
		public static Transform FindByHierarchy(this Transform parent, string[] names)
		{
			foreach (string name in names)
			{
				if (!parent)
					return null;
				parent = parent.Find(name);
			}
			return parent;
		}
	}
}
