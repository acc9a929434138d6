/*
 * Checks the start scene's music, FPS label and Play flow, the loading screen, the back key
 * returning to build index 0 with the first GameManager kept, and the rate prompt counted across
 * relaunches.
 */
using System.Linq;
using Core;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The start scene, navigation between the build scenes and the rate prompt.
public class StartSceneTests : GameTest
{
	[Fact]
	public void StartPlaysMusicShowsThumbAndFpsAndPlayLoadsTheMainScene()
	{
		Assert.True(Get<AudioSource>("StartSceneController").isPlaying);
		Assert.Equal(1, Obj("MoreAppsCanvas").transform.childCount);
		// The FPS label appears only after a little over one second.
		Run("wait 1.1");
		Assert.Contains("FPS: 60", Player.labels);
		Button play = Get<Button>("Canvas/Play");
		// Calling onClick directly disables the button and shows Loading, and MainScene is active
		// one frame later.
		play.onClick.Invoke();
		Assert.False(play.enabled);
		Assert.True(Obj("Canvas/Loading").activeSelf);
		Player.Frames(1);
		Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void LoadingScreenShowsUntilTheGameSceneHasLoaded()
	{
		GameObject text = Obj("Canvas/LoadingText"), screen = GameManager.Instance.loadingScreen.gameObject;
		Get<Button>("Canvas/Start").onClick.Invoke();
		Assert.True(text.activeSelf && screen.activeSelf);
		Player.Frames(1);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.False(screen.activeSelf);
	}

	[Fact]
	public void BackOutsideTheStartSceneGoesHomeWhereTheNewManagerHandsOverAndHides()
	{
		GameManager first = GameManager.Instance;
		// The first GameManager survives the return home and takes over the new scene's Start
		// button and LoadingText, leaving exactly one inactive GameManager object.
		Run("click Play", "key escape");
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Assert.Same(first, GameManager.Instance);
		Assert.Same(Get<Button>("Canvas/Start"), first.playButton);
		Assert.Same(Obj("Canvas/LoadingText"), first.loadingText);
		Assert.Equal(1, Player.sceneObjects.Count(g => g.name == "GameManager" && !g.activeSelf));
	}

	[Fact]
	public void CreditsLoadsItsSceneAndShowsTheBackButton()
	{
		Run("click Credits");
		Assert.Equal("Credits", SceneManager.GetActiveScene().name);
		Assert.True(GameManager.Instance.backButton.gameObject.activeSelf);
	}

	[Fact]
	public void EveryThirdLaunchOffersRatingUntilRateNowOpensTheStorePage()
	{
		// One Play, escape, Start, Home round sets RATE_US_COUNT to 1, and the dialog shows after
		// two relaunches.
		Run("click Play", "key escape", "click Start", "click Home");
		Assert.Equal(1, PlayerPrefs.GetInt("RATE_US_COUNT"));
		Relaunch();
		Relaunch();
		Assert.NotNull(Object.FindObjectOfType<BrivaRex.UI.RateUs.RateUsDialog>());
		Run("click Ok");
		// The parental gate is passed by clicking each character of its answer in turn.
		foreach (char key in Object.FindObjectOfType<BrivaRex.UI.Parentalgate.ParentalGate>().answer)
			Run("click " + key);
		Run("wait 1.1");
		Assert.True(Said("open url market://details?id=com.example.firestation"));
		// RATEUS_COUNT is stored as a float, and once it is 1 three relaunches show no dialog.
		Assert.Equal(1, PlayerPrefs.GetFloat("RATEUS_COUNT"));
		Relaunch();
		Relaunch();
		Relaunch();
		Assert.Null(Object.FindObjectOfType<BrivaRex.UI.RateUs.RateUsDialog>());
	}

	// A new run reads only what the last one wrote on closing.
	static void Relaunch()
	{
		Player.Close();
		Player.Reset();
		Scenes.Start();
	}
}
