/*
 * Holds a cached Java plugin class and its singleton object, created on first access. Reaching
 * PluginInstance first resolves PluginClass, whose first creation stores Unity's current activity
 * in the class's static mainActivity field, so that field is set before getInstance runs.
 */
using UnityEngine;

namespace BrivaRex.WebView
{
	public class NativePluginManager
	{
		public const string packageName = "com.zendaro.unity";
		public const string pluginName = "com.zendaro.unity.BrivaRex";

		static AndroidJavaClass _pluginClass;
		static AndroidJavaObject _pluginInstance;

		public static AndroidJavaClass PluginClass
		{
			get
			{
				if (_pluginClass == null)
				{
					_pluginClass = new AndroidJavaClass(pluginName);
					AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
					_pluginClass.SetStatic<AndroidJavaObject>("mainActivity", jo);
				}
				return _pluginClass;
			}
		}

		public static AndroidJavaObject PluginInstance
		{
			get
			{
				if (_pluginInstance == null)
				{
					_pluginInstance = PluginClass.CallStatic<AndroidJavaObject>("getInstance");
				}
				return _pluginInstance;
			}
		}
	}
}
