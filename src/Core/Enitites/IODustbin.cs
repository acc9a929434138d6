/*
 * Acts as a bin: a dropped lid closes it, and while it is open any other dropped object is
 * accepted, with simple objects told they were trashed. Init keeps the base release targets and
 * adds the lid.
 */
using UnityEngine;
using Core.Systems;

namespace Core.Enitites
{
	/// <summary>
	/// Bin that cannot be dragged; the lid closes it, and other objects dropped while open
	/// are trashed.
	/// </summary>
	public class IODustbin : IOSimple
	{
		public Vector3 baseLine;

		public bool isClosed;


		AudioClip trashClip;

		public override void Init()
		{
			base.Init ();

			id = ID.DUSTBIN;
			onReleaseFilter.AddInteractors (ID.DUSTBIN_TOP);

			trashClip = Resources.Load<AudioClip>("Audio/trash");
		}



		public override bool OnHandleInteractee (IObject interactee)
		{
			if (isClosed)
				return false;

			Vector3 restOnWorld = transform.TransformPoint(baseLine);
			// The lid sits on baseLine at the bin's height, pushed back on z, and marks the bin
			// closed, so every later drop is refused until the lid is reparented.
			if (interactee.id == ID.DUSTBIN_TOP) {
				interactee.SetParent (this);
				Vector3 localPoint = transform.InverseTransformPoint (interactee.PositionAfterSettingBottom(restOnWorld.y));
				localPoint.x = baseLine.x;
				localPoint.z = baseLine.z - 0.01f;// push it slightly backward.


	
				interactee.MoveTo (localPoint, null);
				isClosed = true;
                return true;
			}

			IOSimple simple = interactee as IOSimple;
			if (simple) {
				// The trash clip plays only when OnTrashed returns true; the IOSimple version
				// returns false.
				if(simple.OnTrashed()){
					PlaySound(trashClip);
				}
			}

            return true;
		}


		public override IObject OnPointerDown (Vector2 worldPoint, int pointerId)
		{
			return null;//Cant be dragged.
		}


		private void OnDrawGizmosSelected()
		{
			Gizmos.color = Color.red;
			Vector3 from = new Vector3 (-Width*0.5f + baseLine.x, baseLine.y, baseLine.z);
			Vector3 to = new Vector3 (+Width * 0.5f + baseLine.x, baseLine.y, baseLine.z);
			from = transform.TransformPoint (from);
			to = transform.TransformPoint (to);

			Gizmos.DrawLine (from, to);
		}
	}
}
