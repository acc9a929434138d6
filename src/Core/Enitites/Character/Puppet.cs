using UnityEngine;
using BrivaRex;

namespace Core.Enitites.Character {
	/// <summary>
	/// The character's sprites: the hands, empty or holding, and the mouth, open or closed. A hand
	/// stands aside from its resting place by its offset, in pixels.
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

		void LateUpdate() {
			leftHand.transform.localPosition = leftHandHolding.transform.localPosition = Vector3.right * (leftHandOffset / Constants.PPU);
			rightHand.transform.localPosition = rightHandHolding.transform.localPosition = Vector3.right * (rightHandOffset / Constants.PPU);
		}

		public void OpenMouth(bool open) {
			mouthOpen.SetActive(open);
			mouthClosed.SetActive(!open);
		}
	}
}
