/*
 * Forwards a press to the enclosing parental gate, using this object's name as the typed input.
 */
using UnityEngine;

namespace BrivaRex.UI.Parentalgate
{
	public class PGButton : MonoBehaviour
	{
		ParentalGate parentalGate;

		void Start ()
		{
			parentalGate = GetComponentInParent<ParentalGate> ();
		}

		public void Pressed ()
		{
			parentalGate.ButtonPressed (name);
		}
	}
}
