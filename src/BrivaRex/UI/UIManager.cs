using System;
using UnityEngine;
using UnityEngine.UI;
using BrivaRex.UI.RateUs;
using BrivaRex.UI.Parentalgate;

namespace BrivaRex.UI
{
	public class UIManager
	{
		/// <summary>
		/// A native alert; the button tapped on it comes back to the handler.
		/// </summary>
		public void showDialog (string title, string message, string[] buttons, Action<string> handler)
		{
			NativePluginManager.PluginInstance.Call ("showAlertView", title, message, buttons, new DialogCallback (handler));
		}

		/// <summary>
		/// Later gives false; Rate Now gives true, when asked for only once the parental gate is passed.
		/// </summary>
		public void ShowRateUsDialog (Action<bool> handler, bool withParentalGate)
		{
			RateUsDialog dialog = Show (PluginManager.Instance.Resources.rateUsDialog);
			dialog.handler = rate => {
				if (rate && withParentalGate) {
					ShowParentalGate (handler);
				} else {
					handler (rate);
				}
			};
		}

		void ShowParentalGate (Action<bool> handler)
		{
			ParentalGate gate = Show (PluginManager.Instance.Resources.parentalGate);
			int a = UnityEngine.Random.Range (2, 10), b = UnityEngine.Random.Range (2, 10);
			gate.question = a + " x " + b + " = ?";
			gate.answer = (a * b).ToString ();
			gate.SetQuestionText (gate.transform.Find ("Question").GetComponent<Text> ());
			gate.SetAnswerText (gate.transform.Find ("Answer").GetComponent<Text> ());
			gate.handler = handler;
		}

		static T Show<T> (T prefab) where T : Component
		{
			T shown = UnityEngine.Object.Instantiate (prefab, PluginManager.Instance.FetchCanvas ().transform);
			shown.gameObject.SetActive (true);
			return shown;
		}
	}
}
