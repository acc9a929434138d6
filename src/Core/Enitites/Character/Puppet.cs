using UnityEngine;
using BrivaRex;

namespace Core.Enitites.Character {
	/// <summary>
	/// The character's sprites: the hands, empty or holding, and the mouth, open or closed. An empty
	/// hand stands aside from where the scene put it by its offset, in pixels.
	/// </summary>
	public class Puppet : MonoBehaviour {
		public GameObject leftHand;
		public GameObject leftHandHolding;
		public GameObject rightHand;
		public GameObject rightHandHolding;
		public GameObject mouthOpen;
		public GameObject mouthClosed;

		[HideInInspector] public float leftHandOffset;
		[HideInInspector] public float rightHandOffset;

		Vector3 leftHandPlace;
		Vector3 rightHandPlace;

		void Awake() {
			leftHandPlace = leftHand.transform.localPosition;
			rightHandPlace = rightHand.transform.localPosition;
		}

		void LateUpdate() {
			leftHand.transform.localPosition = leftHandPlace + Vector3.right * (leftHandOffset / Constants.PPU);
			rightHand.transform.localPosition = rightHandPlace + Vector3.right * (rightHandOffset / Constants.PPU);
		}

		public void OpenMouth(bool open) {
			mouthOpen.SetActive(open);
			mouthClosed.SetActive(!open);
		}
	}
}
