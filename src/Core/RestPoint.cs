/*
 * Holds a 2D offset that IOChair subtracts from a seated object's local position, and draws a red
 * cross at that offset when selected in the editor.
 */
using UnityEngine;

namespace Core
{
    public class RestPoint : MonoBehaviour
    {
        public Vector2 restPoint;

        void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.red;
            Vector3 from, to;

            // The Vector2 cast gives z zero; the cross is 2 units wide and 1 tall, drawn 0.1 lower
            // on z.
            from = to = transform.position + (Vector3)restPoint;
            from.x -= 1f;
            from.z -= 0.1f;
            to.x += 1f;
            to.z -= 0.1f;
            Gizmos.DrawLine(from, to);

            from = to = transform.position + (Vector3)restPoint;
            from.y += 0.5f;
            from.z -= 0.1f;
            to.y -= 0.5f;
            to.z -= 0.1f;
            Gizmos.DrawLine(from, to);

        }
    }
}
