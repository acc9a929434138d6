/*
 * Carries queued objects into another scene. SendParcel collects objects, and CallFromButton fires
 * the animator's end trigger and waits 1.5 seconds. Switch then activates the target scene and
 * drops every parcel near spawnPoint before it clears the queue.
 */
using UnityEngine;
using System.Collections;
using Core.Systems;
using System.Collections.Generic;


namespace Core.Enitites
{
	public class IOSceneSwitch : IObject
	{
        public InteractiveSystem targetScene;
        public Transform spawnPoint;

		List<IObject> parcels;

		public Animator transAnim;

		public override void Init()
		{
			isStatic = true;
			parcels =new List<IObject> ();
		}


		/// <summary>
		/// Send items to the next scene.
		/// </summary>
		public void SendParcel(IObject parcel)
		{
			parcels.Add (parcel);
		}


		public void Switch()
		{
			Stub.LogEvent ("Switch Scene", "Scene", targetScene.name);

			//Then set the scene active
			SceneManager.SetScene(targetScene);


			foreach (IObject p in parcels) {
				p.SetParent (null, targetScene.transform);

				Vector2 placeAt = spawnPoint.position;
				// The integer Random.Range leaves out its max, so x shifts by -2, -1 or 0; y
				// shifts by a float from -2 to 2.
				placeAt.x += Random.Range(-2, 1);
				placeAt.y += Random.Range(-2f, 2f);

				p.Position = placeAt;
				// The parcel itself and every IEntity beneath it get SetISystem after the move.
				SetISystemRecursively (p);
				p.OnReleased ();
			}
			parcels.Clear ();
		}


		public void CallFromButton()
		{
			StartCoroutine (LoadScene ());
		}

		IEnumerator LoadScene()
		{
			transAnim.SetTrigger ("end");
			yield return new WaitForSeconds (1.5f);
			Switch ();
		}


		void SetISystemRecursively(IEntity iEntity)
		{
			IEntity[] entities = iEntity.GetComponentsInChildren<IEntity> ();

			foreach (var e in entities) {
				e.SetISystem ();
			}
		}

    }
}
