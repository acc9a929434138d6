using UnityEngine;

namespace Core
{
	/// <summary>
	/// Has no members; adds nothing beyond MonoBehaviour.
	/// </summary>
	public class DebugBehaviour : MonoBehaviour
	{
	}
}
