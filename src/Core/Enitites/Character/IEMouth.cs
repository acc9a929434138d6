/*
 * Mouth of a character puppet. Hovering an IOEatable or a glass opens the puppet's mouth and
 * resets a frame counter, and IEUpdate closes the mouth once more than ten updates pass without
 * another hover. OnHandleInteractee accepts only the eatable that was hovered last: it plays a
 * one-second eating animation with sound and calls OnConsume.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

namespace Core.Enitites.Character {
	public class IEMouth : IEntity
	{
		public Vector3 baseline;
		Animator eatingAnimation;
		AudioClip eatingClip;
		AudioClip drinkingClip;

		Puppet puppet;
		IOEatable eatable;

		/// <summary>
		/// Counts IEUpdate calls since the last hover. For example, after a hover sets it to 0, the
		/// eleventh update makes it 11 and closes the mouth, and OpenMouth(false) is then called on
		/// every later update.
		/// </summary>
		int counter = 0;

		public IEMouth() {

		}

		public override void Init() {
			id = ID.CHARACTER_MOUTH;
			eatingClip = Resources.Load<AudioClip>("Audio/eating");
			drinkingClip = Resources.Load<AudioClip>("Audio/drinking");
			
			// The "Eating Animation" child starts hidden and is shown only while Eat runs.
			eatingAnimation = transform.Find("Eating Animation").GetComponent<Animator>();
			eatingAnimation.gameObject.SetActive(false);
			puppet = GetComponentInParent<Puppet>();
		}

		public override void IEUpdate() {
			if (++counter > 10) {
				if (puppet) {
					puppet.OpenMouth(false);
				}
			}
		}

		public override bool OnHandleInteractee(IObject interactee) {
			// Only the object reported through OnEatableHover is eaten; anything else is refused.
			if(eatable == interactee) {
				StartCoroutine(Eat());
				eatable.OnConsume();
				return true;
			}
			return false;
		}

		IEnumerator Eat() {
			eatingAnimation.gameObject.SetActive(true);
			eatingAnimation.Play("EatingAnimation");
			PlaySound(eatingClip, true);
			yield return new WaitForSeconds(1);
			eatingAnimation.gameObject.SetActive(false);
		}

		internal void Drink() {
			PlaySound(drinkingClip, true);
		}

		public void OnEatableHover(IOEatable eatable) {
			this.eatable = eatable;
			counter = 0;
			puppet.OpenMouth(true);
		}

		public void OnDrinkableHover(IObject entity) {
			// Only glasses open the mouth.
			if(entity.id == ID.GLASS) {
				counter = 0;
				puppet.OpenMouth(true);
			}
		}

	}
}
