/*
 * Runs the GameAssets and Set60FPS scripts through Scene.Play and checks the lines the stubs print
 * to the console. xUnit builds a new instance for each test, so each one gets new assets and its
 * own captured output. The static stub state, such as ready ad placements and PlayerPrefs, is
 * shared between tests.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// One class: the stand-in's state is static.
public class Tests {
	System.IO.StringWriter output = new ();
	/// <summary>
	/// Field initializers run before the constructor body, so anything Build prints during Start
	/// goes to the previous writer and is not captured.
	/// </summary>
	GameAssets assets = Scene.Build ();

	public Tests () {
		System.Console.SetOut (output);
		// Advertisement.ready is static, so placements added by an earlier test would otherwise
		// stay ready.
		Advertisement.ready.Clear ();
	}

	void Plays (string input, string pattern) {
		foreach (var line in input.Split (' '))
			Scene.Play (assets, line);
		// The pattern is anchored at both ends and the output is trimmed, so an empty pattern
		// asserts that nothing was printed. Clearing afterwards lets the next call match only its
		// own lines.
		Assert.Matches ("^" + pattern + "$", output.ToString ().Trim ());
		output.GetStringBuilder ().Clear ();
	}

	[Theory]
	[InlineData ("Android OS 9 / API-28 (PKQ1)", 28)]
	[InlineData ("30 (RQ1)", 30)]
	[InlineData ("iOS 17.1", 0)]
	public void Set60FPS (string system, int apiLevel) {
		SystemInfo.operatingSystem = system;
		var fps = new Set60FPS ();
		fps.SendMessage ("Awake");
		Assert.Equal (60, Application.targetFrameRate);
		Assert.Equal (apiLevel, fps.apiLevel);
	}

	[Theory]
	[InlineData ("rewardedVideoZone", "shown", 0)]
	[InlineData ("bonusvideoredgem", "hidden", 1)]
	public void CheckUnityAd (string placement, string button, int bonusVideoReady) {
		Advertisement.ready.Add (placement);
		Plays ("6.9", "");
		Plays ("0.1", "ad button " + button);
		Assert.Equal (bonusVideoReady, PlayerPrefs.GetInt ("bonusvideoready", -1));
	}

	/// <summary>
	/// Each escape is added to Input.pressed for one frame, and Step clears it after Update, so
	/// each escape is read as a single key press.
	/// </summary>
	[Fact]
	public void Escape () => Plays ("escape 3 escape 2.9 escape", "quit prompt shown\nquit prompt hidden\nquit prompt shown\nquit");

	[Fact]
	public void GameQuit () => Plays ("GameQuit", "quit");

	[Fact]
	public void ShowUnityAd () {
		PlayerPrefs.SetInt ("ForgiveKeys", 2);
		Plays ("ShowUnityAd", "");
		Advertisement.ready.Add ("rewardedVideoZone");
		Plays ("Home ShowUnityAd HelpText ShowUnityAd", "level 0\nad rewardedVideoZone\nlevel 2\nlevel 3\nad rewardedVideoZone\nlevel 3");
		Assert.Equal ("8", assets.livestext.text);
	}

	[Fact]
	public void LevelButtons () {
		Plays ("HelpText Home Home_Nightmare Character", "level 3\nlevel 0\nlevel 1\nlevel 7");
		Assert.Equal (1, PlayerPrefs.GetInt ("LoadedLevel", -1));
	}

	[Fact]
	public void BonusVideoAndInterstitial () {
		Plays ("BonusVideoRedGem StartAppInterstitial", "ad bonusvideoredgem");
		Advertisement.ready.Add ("interstitial");
		Plays ("StartAppInterstitial", "ad interstitial");
	}

	[Fact]
	public void CheckStartApp () {
		Advertisement.ready.Add ("interstitial");
		PlayerPrefs.SetInt ("PlayTimer", 39);
		Plays ("200 CheckStartApp", "ad button hidden\nrate box shown");
		Plays ("101 CheckStartApp", "ad interstitial");
		Assert.Equal (0, PlayerPrefs.GetFloat ("AdTimer", -1));
		Plays ("299 CheckStartApp", "");
		// A new GameAssets starts fresh, but the PlayerPrefs values set earlier in this test are
		// static and remain.
		assets = Scene.Build ();
		Plays ("2 CheckStartApp", "ad interstitial");
	}

	[Fact]
	public void RateBox () => Plays ("NoRate RateNow", "rate box hidden\nevent Rate \\[NoRate, 1]\nopen https://play.google.com/store/apps/.+\nrate box hidden\nevent Rate \\[RateNow, 1]");
}
