/*
 * Keeps one persistent host object that creates and exposes the plugin's managers. Instance
 * creates the host on first access, and Awake claims the singleton, survives scene loads and
 * builds each manager. Update turns the more-apps thumbnail's close flag into one
 * webViewClosed(true) event.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using BrivaRex.UI;
using System;
using BrivaRex.Analytics;
using BrivaRex.WebView;
using BrivaRex.MoreApps;
using BrivaRex.Localization.CSV;

namespace BrivaRex {
	public class PluginManager : MonoBehaviour 
	{		
		public const float version = 1.1f;
		private static PluginManager _instance;

		public PluginResources Resources {get{return _resources;}} PluginResources 			_resources;
		public AnalyticsManager analytics { get { return _analytics;} }						AnalyticsManager 		_analytics;
		public UIManager ui 	  {get{return _ui;} }										UIManager 				_ui;
		public PlayerInfo 			playerInfo 	{get {return _playerInfo;} } 				PlayerInfo 				_playerInfo = null;
		public WebViewManager  		webView 	{get {return _webView;} }					WebViewManager 			_webView;
		public MoreAppsThumb 	 moreAppsThumb 	{get {return _moreAppsThumb;} }				MoreAppsThumb 			_moreAppsThumb;
        public delegate void WebViewClosed(bool status);
        public event WebViewClosed webViewClosed;

		public LocalizationManager 	localization {get { return _localization; } }			LocalizationManager 	_localization;

	 /// <summary>
	 /// AddComponent runs Awake at once, which assigns _instance, so the getter returns the new
	 /// object on the same call.
	 /// </summary>
	 public static PluginManager Instance {
			get {
				if (_instance == null) {
					new GameObject("BrivaRex").AddComponent<PluginManager>();
				}
				return _instance;				
			}
		}
		
		void Awake () 
		{
			if (_instance == null) {
				_instance = this;
			}else {
				// A later copy destroys its whole GameObject and returns before building managers,
				// so only the first instance owns them.
				Destroy(gameObject);
				return;
			}
			
			DontDestroyOnLoad(gameObject);

			// Reuses a PluginResources object already in the scene, otherwise instantiates the
			// prefab from Resources, then parents it here so it persists too.
			GameObject pluginResources = GameObject.Find("PluginResources");
			if (!pluginResources) 
				pluginResources = Instantiate(UnityEngine.Resources.Load<GameObject>("PluginResources"));
			pluginResources.transform.SetParent(this.transform);

            _resources = pluginResources.GetComponent<PluginResources>();
			_localization 		= new LocalizationManager ();
			_ui 				= new UIManager();
			_analytics 			= new AnalyticsManager();
			_playerInfo 		= PlayerInfo.GetPlayerInfo();
			_webView     		= new WebViewManager ();
			_moreAppsThumb      = new MoreAppsThumb();
		}
		
		#region Logs

		internal static void Log (string logMessage) {
		}

		#endregion //Logs

		#region RunAsCoroutine
		internal void RunAsCoroutine (Action action){
			// StartCoroutine runs the iterator up to its first yield immediately, so the action
			// executes during this call.
			StartCoroutine(ActionCoroutine(action));
		}
		private IEnumerator ActionCoroutine(Action action) {
			action();
			yield return null;
		}
#endregion //RunAsCoroutine

		public AssetManager GetAssetManager(string uri)
		{
			return new AssetManager (uri);
		}


		public Canvas FetchCanvas (){
			return FindObjectOfType<Canvas>();
		}
		void Update()
		{
			if (_moreAppsThumb.moreAppsClose) {
				// Clearing the flag before raising the event reports each close once.
				_moreAppsThumb.moreAppsClose = false;

				if (webViewClosed != null) {
					webViewClosed(true);
				}
			}
		}
	}
}
