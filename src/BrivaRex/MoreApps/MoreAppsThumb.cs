using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

namespace BrivaRex.MoreApps
{
	/// <summary>
	/// Shows an entry of the more-apps feed as a button that opens its page in the native web view.
	/// </summary>
	public class MoreAppsThumb
	{
		/// <summary>
		/// Set when the native side says that the page was closed; PluginManager clears it.
		/// </summary>
		public bool moreAppsClose;

		/// <summary>
		/// The entry at that place in priority order, the highest first.
		/// </summary>
		public void DisplayMoreAppsThumb (Canvas canvas, int index = 0)
		{
			PluginManager.Instance.StartCoroutine (Display (canvas, index));
		}

		IEnumerator Display (Canvas canvas, int index)
		{
			string url = PluginManager.Instance.Resources.moreAppsUrl;
			WWW feed = new WWW (url);
			yield return feed;
			if (feed.error != null) {
				PluginManager.Log (feed.error);
				yield break;
			}
			List<XmlContent> entries = Read (feed.text).OrderByDescending (e => e.priority).ToList ();
			if (index >= entries.Count) {
				yield break;
			}
			XmlContent entry = entries [index];
			WWW image = new WWW (new Uri (new Uri (url), entry.buttonDownloadLink).AbsoluteUri);
			yield return image;
			if (image.error != null || !canvas) {
				yield break;
			}
			Texture2D texture = image.texture;
			GameObject thumb = new GameObject ("MoreAppsThumb");
			thumb.transform.SetParent (canvas.transform, false);
			thumb.transform.localScale = Vector3.one * entry.scale;
			thumb.transform.localPosition = Place (entry.align, texture.width * entry.scale, texture.height * entry.scale);
			thumb.AddComponent<Image> ().sprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
			thumb.AddComponent<Button> ().onClick.AddListener (() => Open (entry.buttonClickLink));
		}

		static IEnumerable<XmlContent> Read (string xml)
		{
			XmlDocument document = new XmlDocument ();
			document.LoadXml (xml);
			foreach (XmlElement app in document.DocumentElement.ChildNodes.OfType<XmlElement> ()) {
				yield return new XmlContent {
					priority = int.Parse (app.GetAttribute ("priority")),
					scale = float.Parse (app.GetAttribute ("scale"), CultureInfo.InvariantCulture),
					align = app.GetAttribute ("align"),
					buttonDownloadLink = app.GetAttribute ("buttonDownloadLink"),
					buttonClickLink = app.GetAttribute ("buttonClickLink")
				};
			}
		}

		/// <summary>
		/// On the top edge of the screen, at the left, the right or the middle; the canvas's origin
		/// is its centre.
		/// </summary>
		static Vector3 Place (string align, float width, float height)
		{
			float x = align == "left" ? (width - Screen.width) / 2 : align == "right" ? (Screen.width - width) / 2 : 0;
			return new Vector3 (x, (Screen.height - height) / 2);
		}

		void Open (string url)
		{
			WebView.NativePluginManager.PluginInstance.Call ("openWebView", url, new WebViewCallback (this));
		}

		class WebViewCallback : AndroidJavaProxy
		{
			readonly MoreAppsThumb thumb;

			public WebViewCallback (MoreAppsThumb thumb) : base ("com.zendaro.unity.WebViewCallback")
			{
				this.thumb = thumb;
			}

			public void onWebViewClosed ()
			{
				thumb.moreAppsClose = true;
			}
		}
	}
}
