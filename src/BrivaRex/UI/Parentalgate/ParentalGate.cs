/*
 * Runs a type-the-answer check: each button press appends to the typed text, which is shown and
 * compared with answer once it is long enough. After a one-second delay the result goes to
 * handler, the gate is destroyed and an analytics event is logged; Exit reports false instead.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace BrivaRex.UI.Parentalgate
{
	public class ParentalGate : MonoBehaviour
	{
		string typed = string.Empty;
		Text answerText;
		Text questionText;
		public string answer;
		public string question;
		public Text message;
		internal Action<bool> handler;

		public void SetAnswerText (Text text)
		{
			answerText = text;
			UpdateText ();
		}

		public void SetQuestionText (Text text)
		{
			questionText = text;
			questionText.text = question;
		}

		void UpdateText ()
		{
			if (answerText) {
				answerText.text = typed;
			}
		}

		public void ButtonPressed (string num)
		{
			typed += num;
			UpdateText ();

			if (typed.Length >= answer.Length) {
				StartCoroutine (DelayedHandle ());
			}
		}

		IEnumerator DelayedHandle ()
		{
			yield return new WaitForSeconds (1);
			// The comparison runs after the delay, so presses made during the wait still count
			// toward typed.
			var pass = typed == answer;
			handler (pass);
			Destroy (gameObject);
			PluginManager.Instance.analytics.LogEvent ("Parental_Gate", "Feedback", pass ? "Pass" : "Fail");
		}

		public void Exit ()
		{
			handler (false);
			Destroy (gameObject);
			PluginManager.Instance.analytics.LogEvent ("Parental_Gate", "Feedback", "Canceled");
		}

		public void SetMessageText (string msg)
		{
			message.text = msg;
		}
	}
}
