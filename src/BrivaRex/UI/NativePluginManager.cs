/*
 * Lazily builds and caches handles to a Java plugin class and its singleton object. Any first
 * access to PluginInstance goes through PluginClass, so the class's static mainActivity field
 * already holds Unity's current activity when getInstance is called.
 */
using UnityEngine;

namespace BrivaRex.UI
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
