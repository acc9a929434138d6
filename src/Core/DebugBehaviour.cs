/*
 * An empty MonoBehaviour with no fields or behaviour of its own.
 */
using UnityEngine;

namespace Core
{
	public class DebugBehaviour : MonoBehaviour
	{
	}
}
