/*
 * Shows a rate-us dialog that skins its images from Resources and plays an elastic scale-in. Later
 * and RateNow each schedule the dialog's destruction, report false or true to handler and log the
 * choice to analytics. SetButtonText fills the first two Text components found under it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace BrivaRex.UI.RateUs
{
	public class RateUsDialog : MonoBehaviour
	{
		Texture2D bg;
		Texture2D okBtn;
		Texture2D laterBtn;

		public Action<bool> handler;
		public Transform rateUsDialog;

		void Start ()
		{
			// Textures load in a chain, and the child sprites are swapped only if all three load;
			// otherwise the existing images stay.
			if (!bg) {
				// Loading images
				if ((bg = Resources.Load<Texture2D> ("RateUsAssets/background")) != null) {
					if ((okBtn = Resources.Load<Texture2D> ("RateUsAssets/rate")) != null) {
						if ((laterBtn = Resources.Load<Texture2D> ("RateUsAssets/later")) != null) {
							SearchGameObject (transform);
						}
					}

				}
			}
			
			StartCoroutine (EntryAnimation ());
		}

		IEnumerator EntryAnimation ()
		{
			var startScale = 0.5f;
			var endScale = 1f;
			var progress = 0f;
			// Progress rises by 0.02 per frame, and Clamp01 makes it land exactly on 1, so the
			// equality check ends the loop at scale 1.
			while (true) {
				var newScale = Vector3.one * EaseOutElastic (startScale, endScale, progress);
				rateUsDialog.localScale = newScale;
				if (progress == 1) {
					break;
				}
				progress = Mathf.Clamp01 (progress + 0.02f);
				yield return null;
			}
		}

		public void Later ()
		{
			Destroy (gameObject);
			handler (false);
			PluginManager.Instance.analytics.LogEvent ("Rate_Us", "feedback", "Later");
		}

		public void RateNow ()
		{
			Destroy (gameObject);
			handler (true);
			PluginManager.Instance.analytics.LogEvent ("Rate_Us", "feedback", "Rate Now");
		}

		/// <summary>
		/// Elastic ease-out; value is progress in 0..1.
		/// </summary>
		public static float EaseOutElastic (float start, float end, float value)
		{
			end -= start;
			float d = 1f;
			float p = d * 0.3f;
			// With a at 0, the first branch always runs, setting a to the change and s to a
			// quarter period, 0.075.
			float a = 0f;

			if (value == 0)
				return start;

			if ((value /= d) == 1)
				return start + end;

			float s;
			if (a == 0f || a < Mathf.Abs (end)) {
				a = end; 
				s = p * 0.25f; 
			} else {
				s = p / (2 * Mathf.PI) * Mathf.Asin (end / a);
			}

			// E.g. start 0.5, end 1, value 0.5: the change is 0.5 and 0.5*2^-5*sin(8.9) is about
			// 0.008, giving about 1.008, a small overshoot past 1.
			return (a * Mathf.Pow (2, -10 * value) * Mathf.Sin ((value * d - s) * (2 * Mathf.PI) / p) + end + start);
		}

		private void SearchGameObject (Transform parent)
		{
			// Recursing first means every descendant named Background, Ok or Later gets its
			// sprite, not just direct children.
			foreach (Transform child in parent) {
				SearchGameObject (child);
				if (child.name.Equals ("Background")) {
					child.GetComponent<Image> ().sprite = FetchSprite (bg);
				}
				if (child.name.Equals ("Ok")) {
					child.GetComponent<Image> ().sprite = FetchSprite (okBtn);
				}
				if (child.name.Equals ("Later")) {
					child.GetComponent<Image> ().sprite = FetchSprite (laterBtn);
				}
			}
		}

		Sprite FetchSprite (Texture2D texture)
		{
			return Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f), 100);
		}

		public void SetButtonText (string ok, string later)
		{
			var rateUsText = GetComponentsInChildren<Text> ();
			rateUsText [0].text = ok;
			rateUsText [1].text = later;
		}
	}
}
