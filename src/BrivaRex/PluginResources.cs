using UnityEngine;
using BrivaRex.UI.RateUs;
using BrivaRex.UI.Parentalgate;

namespace BrivaRex
{
	/// <summary>
	/// What the plug-in's UI and more apps need: the dialogs to instantiate and the address of the
	/// more-apps feed.
	/// </summary>
	public class PluginResources : MonoBehaviour
	{
		public RateUsDialog rateUsDialog;
		public ParentalGate parentalGate;
		public string moreAppsUrl;
	}
}
