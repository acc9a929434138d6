using UnityEngine;

namespace BrivaRex.Analytics
{
	public class AnalyticsManager
	{
		const string flurryAgent = "com.flurry.android.FlurryAgent";

		/// <summary>
		/// Hands the event to Flurry's Android agent; keysAndValues alternate, key then value.
		/// </summary>
		public void LogEvent (string eventName, params string[] keysAndValues)
		{
			AndroidJavaObject parameters = new AndroidJavaObject ("java.util.HashMap");
			for (int i = 0; i + 1 < keysAndValues.Length; i += 2) {
				parameters.Call<string> ("put", keysAndValues [i], keysAndValues [i + 1]);
			}
			new AndroidJavaClass (flurryAgent).CallStatic ("logEvent", eventName, parameters);
		}
	}
}
