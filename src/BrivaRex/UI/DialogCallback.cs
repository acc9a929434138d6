/*
 * Bridges a Java alert-callback interface to C#, forwarding each tapped button's string to the
 * handler when one was given.
 */
using System;
using UnityEngine;

namespace BrivaRex.UI
{
	class DialogCallback : AndroidJavaProxy
	{
		Action<string> alertHandler;
		public DialogCallback (Action<string> alertHandlerIn) : base ("com.zendaro.unity.AlertViewCallback") 
		{
			alertHandler = alertHandlerIn;
		}

		public void onButtonTapped(string btn)
		{
			Debug.Log ("Button tapped: " + btn);
			if (alertHandler != null) {
				alertHandler (btn);
			}
		}
	}
}
