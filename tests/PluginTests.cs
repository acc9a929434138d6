/*
 * These tests cover the plug-in library: the manager that survives scene loads, preference keys
 * kept across two real runs of the example program, the exit prompt and the native callbacks, the
 * rate-us dialog with its parental gate, and the more-apps thumb. Several tests reset the player
 * and start the game again offline so that no network is reachable. rated holds what the rate-us
 * dialog reported and stays null until it reports.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using BrivaRex;
using BrivaRex.UI.Parentalgate;
using Example;
using UnityEngine;
using Xunit;

// The plug-in library: its resources, native dialogs, rate-us, the parental gate, analytics and more apps.
public class PluginTests : GameTest
{
	bool? rated;

	void ShowRateUs()
	{
		// Two frames are stepped so that whatever the call set up has run Start and Update before
		// the test looks for it.
		PluginManager.Instance.ui.ShowRateUsDialog(r => rated = r, true);
		Player.Frames(2);
	}

	static ParentalGate Gate()
	{
		return UnityEngine.Object.FindObjectOfType<ParentalGate>();
	}

	static void Type(string keys)
	{
		// Each character becomes its own click command, and Run clears the output each time, so
		// afterwards the output holds only the last click's effects.
		foreach (char key in keys)
			Run("click " + key);
	}

	[Fact]
	public void PluginManagerTakesTheStartScenesResourcesAndOutlivesSceneLoads()
	{
		PluginManager plugin = PluginManager.Instance;
		Assert.Same(Get<PluginResources>("BrivaRex/PluginResources"), plugin.Resources);
		Run("click Play");
		Assert.Same(plugin, PluginManager.Instance);
		Assert.True(plugin.Resources);
	}

	[Fact]
	public void OfflineTheManagerFirstMadeInTheMainSceneLoadsThePrefab()
	{
		// Starting again offline means the manager is first made in the main scene, and its
		// resources are a copy of the prefab, hence the name ending in (Clone).
		Player.Reset();
		Application.internetReachability = NetworkReachability.NotReachable;
		Scenes.Start();
		Run("click Play");
		Drag("-6 -2", "-3 -2.5");
		Assert.True(Said("logEvent(Character_Selected") && !Said("exception"));
		Assert.Equal("PluginResources(Clone)", PluginManager.Instance.Resources.name);
	}

	[Fact]
	public void PlayerInfoKeepsTheFirstAndLastLaunchAcrossRuns()
	{
		// Both runs of the example share one PlayerPrefs.json in a fresh temporary folder. Between
		// the runs the current launch time is rewritten to a fixed earlier time, which the second
		// run must move to lastLaunchTime while keeping firstLaunchTime.
		string dir = Directory.CreateTempSubdirectory().FullName, prefsFile = Path.Combine(dir, "PlayerPrefs.json");
		Launch(dir);
		JsonNode prefs = JsonNode.Parse(File.ReadAllText(prefsFile));
		string first = (string)prefs["strings"]["firstLaunchTime"];
		DateTime earlier = new DateTime(2020, 1, 2, 3, 4, 5);
		prefs["strings"]["currentLaunchTime"] = earlier.ToString();
		File.WriteAllText(prefsFile, prefs.ToJsonString());
		Launch(dir);
		JsonNode strings = JsonNode.Parse(File.ReadAllText(prefsFile))["strings"];
		Assert.Equal(first, (string)strings["firstLaunchTime"]);
		Assert.Equal(earlier, DateTime.Parse((string)strings["lastLaunchTime"]));
		Assert.NotEqual(earlier, DateTime.Parse((string)strings["currentLaunchTime"]));
		Assert.Equal("1.0", (string)strings["lastLaunchVersion"]);
	}

	static void Launch(string dir)
	{
		var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll")) { WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true };
		using (Process example = Process.Start(start))
		{
			// The process gets no commands, and its output is read to the end before WaitForExit,
			// so a full output pipe cannot stall it.
			example.StandardInput.Close();
			example.StandardOutput.ReadToEnd();
			example.WaitForExit();
		}
	}

	[Fact]
	public void ExitPromptBringsTheTappedButtonToTheHandler()
	{
		Run("key escape");
		Assert.True(Said("showAlertView(FireStation, Do you want to exit?, [Yes, No], com.zendaro.unity.AlertViewCallback)"));
		// A No tap comes back through the native command and leaves the game running, while Yes
		// quits.
		Run("native onButtonTapped No");
		Assert.False(Player.quit);
		Run("native onButtonTapped Yes");
		Assert.True(Player.quit);
	}

	[Fact]
	public void RateUsGrowsInElasticallyAndLaterClosesItWithFalse()
	{
		ShowRateUs();
		Transform panel = Obj("Canvas/RateUsDialog(Clone)/Panel").transform;
		float largest = 0;
		// The scale is sampled before each of 60 steps. The largest sample must pass 1, showing an
		// overshoot, and the final scale must be exactly 1.
		for (int frame = 0; frame < 60; frame++, Player.Step())
			largest = Math.Max(largest, panel.localScale.x);
		Assert.True(largest > 1);
		Assert.Equal(1, panel.localScale.x);
		Run("click Later");
		Assert.False(rated);
		// After Later reports false, the destroyed panel is expected to compare equal to null.
		Assert.True(panel == null && Said("put(feedback, Later)"));
	}

	[Theory]
	[InlineData("right", true, "Pass")]
	[InlineData("wrong", false, "Fail")]
	[InlineData("exit", false, "Canceled")]
	public void RateNowGoesThroughTheParentalGate(string answer, bool expected, string feedback)
	{
		ShowRateUs();
		Run("click Ok");
		Assert.Null(rated);
		Assert.True(Said("put(feedback, Rate Now)"));
		ParentalGate gate = Gate();
		Assert.Equal(gate.question, Obj("Canvas/ParentalGate(Clone)/Question").GetComponent<UnityEngine.UI.Text>().text);
		// A wrong answer is zeros of the answer's length, and exit clicks Exit instead. The
		// 1.1-second wait lets the gate finish and report.
		string keys = answer == "right" ? gate.answer : new string('0', gate.answer.Length);
		Run((answer == "exit" ? new[] { "click Exit" } : keys.Select(key => "click " + key)).Append("wait 1.1").ToArray());
		Assert.Equal(expected, rated);
		Assert.True(gate == null && Said("put(Feedback, " + feedback + ")"));
	}

	[Fact]
	public void GateWaitsForAFullAnswerAndFailsALongerOne()
	{
		ShowRateUs();
		Run("click Ok");
		ParentalGate gate = Gate();
		// With the answer set to 42, the single key 4 gives no result even after 1.5 seconds.
		// Adding 2 and 3 makes the input longer than the answer, and the gate reports false.
		gate.answer = "42";
		Type("4");
		Run("wait 1.5");
		Assert.Null(rated);
		Type("23");
		Run("wait 1.1");
		Assert.False(rated);
	}

	[Fact]
	public void MoreAppsThumbOpensItsPageAndItsClosingIsRaisedOnce()
	{
		Transform thumb = Obj("MoreAppsCanvas/MoreAppsThumb").transform;
		Assert.Equal(new Vector3(576, 296), thumb.localPosition);
		int closed = 0;
		PluginManager.Instance.webViewClosed += status => closed++;
		Run("click MoreAppsThumb");
		Assert.True(Said("openWebView(https://example.com/more-apps/first, com.zendaro.unity.WebViewCallback)"));
		// Half a second of frames after the native close still raises the event only once. A fresh
		// offline start then creates no thumb under MoreAppsCanvas.
		Run("native onWebViewClosed", "wait 0.5");
		Assert.Equal(1, closed);
		Player.Reset();
		Application.internetReachability = NetworkReachability.NotReachable;
		Scenes.Start();
		Assert.Equal(0, Obj("MoreAppsCanvas").transform.childCount);
	}
}
