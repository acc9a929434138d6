namespace Core
{
	/// <summary>
	/// The game's way to the plug-in's analytics.
	/// </summary>
	public static class Stub
	{
		public static void LogEvent(string eventName, params string[] keysAndValues)
		{
			BrivaRex.PluginManager.Instance.analytics.LogEvent(eventName, keysAndValues);
		}
	}
}
