/*
 * Seats a dropped object on the chair at a set rest point, one object at a time. Init tags the
 * chair, lets it be released onto ground or wall, and loads a drop clip if none is assigned.
 * OnHandleInteractee refuses the drop when the chair is occupied, or when characterOnly is set and
 * the object is not a character; otherwise it reparents the object, moves it and plays that clip.
 */
using UnityEngine;
using Core.Systems;
using Core.Enitites.Character;


namespace Core.Enitites
{
	public class IOChair : IObject
	{
		public bool characterOnly;
		public Vector3 restPoint;


		private IOCharacter character;


		public override void Init()
		{
			id = ID.CHAIR;
			onReleaseFilter.AddInteractors(ID.GROUND, ID.WALL);

			if (!releasedClip)
				releasedClip = Resources.Load<AudioClip>("Audio/drop");
		}


		public override bool OnHandleInteractee (IObject interactee)
		{
			if(IsOccupied())return false;
			if(characterOnly && (interactee.id != ID.CHARACTER)) return false;

			Vector3 restOnWorld = transform.TransformPoint(restPoint);
			interactee.SetParent(this);

			// The point is in the chair's local space: its height comes from
			// PositionAfterSettingBottom at the rest point's world height, and x and z are forced
			// to the rest point.
			Vector3 localPoint = transform.InverseTransformPoint( interactee.PositionAfterSettingBottom(restOnWorld.y));
			localPoint.x = restPoint.x;
			localPoint.z = restPoint.z;

			RestPoint rp = interactee.GetComponent<RestPoint> ();
			if (rp) {
				// The interactee's own offset shifts it further.
				localPoint -= (Vector3)rp.restPoint;
			}

			interactee.MoveTo (localPoint, null);
			PlaySound (releasedClip);
			return true;
		}

		/// <summary>
		/// We want to ensure that no other object is keeped on this chair. Because, its a chair.
		/// </summary>
		private bool IsOccupied()
		{
			foreach (Transform t in transform) {
				if (t.GetComponent<IObject> ()) {
					return true;
				}
			}
			return false;
		}

		public override IObject OnPointerDown (Vector2 worldPoint, int pointerId)
		{
			if (isStatic)
				return null;

			return base.OnPointerDown (worldPoint, pointerId);
		}

		private void OnDrawGizmosSelected()
		{
			Gizmos.color = Color.red;

			Vector3 from, to;
			from = to = transform.position + restPoint;
			from.x -= 1f;
			from.z -= 0.1f;
			to.x += 1f;
			to.z -= 0.1f;
			Gizmos.DrawLine (from, to);

			from = to = transform.position + restPoint;
			from.y += 0.5f;
			from.z -= 0.1f;
			to.y -= 0.5f;
			to.z -= 0.1f;
			Gizmos.DrawLine (from, to);
		}
	}

}
