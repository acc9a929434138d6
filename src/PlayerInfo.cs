/*
 * Records launch history in PlayerPrefs and builds a device report form. GetPlayerInfo lazily
 * creates one cached instance. Its constructor reads the stored user ID, launch times and
 * versions, defaulting each to a new GUID, now or the app version. It then shifts the stored
 * current launch into last launch and writes the present one. The public fields keep the values as
 * read, except the current ones, which hold this launch.
 */
using UnityEngine.UI;
using UnityEngine;
using BrivaRex;

public class PlayerInfo
{
	private static PlayerInfo	instance	= null;

	// Player Preference Keys
	const string pref_firstLaunchTime		= "firstLaunchTime";
	const string pref_lastLaunchTime		= "lastLaunchTime";
	const string pref_currentLaunchTime		= "currentLaunchTime";

	const string pref_firstLaunchVersion	= "firstLaunchVersion";
	const string pref_lastLaunchVersion		= "lastLaunchVersion";
	const string pref_currentLaunchVersion	= "currentLaunchVersion";

	const string pref_userID				= "userID";
	public readonly string bundleIdentifier, userID;
	public readonly System.DateTime firstLaunchTime, lastLaunchTime, currentLaunchTime;
	public readonly string firstLaunchVersion, lastLaunchVersion, currentLaunchVersion;

	private PlayerInfo()
	{
		bundleIdentifier	= Application.identifier;
		// A new GUID is made on every call but used only when no ID is stored; it is written back
		// below, so it persists.
		userID				= PlayerPrefs.GetString(pref_userID, System.Guid.NewGuid().ToString());

		// On the very first run nothing is stored, so first, last and current launch all default
		// to about now and the same version.
		firstLaunchTime 	= System.DateTime.Parse(PlayerPrefs.GetString(pref_firstLaunchTime, System.DateTime.Now.ToString()));
		lastLaunchTime 		= System.DateTime.Parse(PlayerPrefs.GetString(pref_lastLaunchTime, System.DateTime.Now.ToString()));
		currentLaunchTime	= System.DateTime.Parse(PlayerPrefs.GetString(pref_currentLaunchTime, System.DateTime.Now.ToString()));

		firstLaunchVersion 	= PlayerPrefs.GetString(pref_firstLaunchVersion, Application.version);
		lastLaunchVersion 	= PlayerPrefs.GetString(pref_lastLaunchVersion, Application.version);
		currentLaunchVersion= PlayerPrefs.GetString(pref_currentLaunchVersion, Application.version);

		// Keeps the first launch and stores the previous current launch as the last launch
		PlayerPrefs.SetString(pref_userID, userID);
		PlayerPrefs.SetString(pref_firstLaunchTime, firstLaunchTime.ToString());
		PlayerPrefs.SetString(pref_firstLaunchVersion, firstLaunchVersion);
		// The stored current launch becomes the last launch.
		PlayerPrefs.SetString(pref_lastLaunchTime, currentLaunchTime.ToString());
		PlayerPrefs.SetString(pref_lastLaunchVersion, currentLaunchVersion);

		// Sets new current pref
		currentLaunchTime	= System.DateTime.Now;
		currentLaunchVersion= Application.version;
		PlayerPrefs.SetString(pref_currentLaunchTime, currentLaunchTime.ToString());
		PlayerPrefs.SetString(pref_currentLaunchVersion, currentLaunchVersion);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Builds a form of the user ID, bundle ID, current version, system language, device details,
	/// screen orientation and pixel size; the os field is always the literal android.
	/// </summary>
	internal WWWForm GetPlayerData()
	{
		WWWForm form		= new WWWForm();
		form.AddField(pref_userID			, userID);
		form.AddField("bundleIdentifier"	, bundleIdentifier);
		form.AddField("appVersion"			, currentLaunchVersion);
		form.AddField("localization"		, Application.systemLanguage.ToString());
		form.AddField("deviceModel"			, SystemInfo.deviceModel);
		form.AddField("deviceUniqueIdentifier"	, SystemInfo.deviceUniqueIdentifier);
		form.AddField("operatingSystem"		, SystemInfo.operatingSystem);
		form.AddField("orientation"			, Screen.orientation.ToString());
		form.AddField("screenWidthInPixels"	, Screen.width);
		form.AddField("screenHeightInPixels", Screen.height);
		form.AddField("os"					, "android");
		return form;
	}

	public static PlayerInfo GetPlayerInfo() 
	{
		// The constructor, with its PlayerPrefs writes, runs only on the first call; later calls
		// return the cached object.
		if (instance == null) 
			instance = new PlayerInfo();
		
		return instance;
	}


}
