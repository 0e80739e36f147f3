/*
 * Covers the HUD, pause and level buttons, the level end and the AdManager. Asserts check GUI
 * text, Time.timeScale, PlayerPrefs, the loaded level name and the counters of the AdmobAd
 * plug-in. LevelNamed first loads a named level so code reading the level name sees it. It then
 * sets up ads and a level with 4 bullets and 1 bomb.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class HudTests : Frame
{
	void LevelNamed(string name)
	{
		Application.LoadLevel(name);
		EngineLoop.Frame();
		Scene.Ads();
		Level(4, 1);
	}

	[Fact]
	public void HudFadesInSlidesItsPanelsBackAndShowsTheCounts()
	{
		// The HUD starts at y 20 and the fader black. The first frame writes the counts and moves
		// the HUD above 700. Within 50 frames the fader is clear and the HUD is back at its set
		// (0, 20).
		Level(5, 2);
		Gui.HUD.anchoredPosition3D = new Vector3(0, 20);
		Gui.Fader.color = Color.black;
		EngineLoop.Frame();
		Assert.Equal("000000", Gui.PointsText.text);
		Assert.Equal("5", Gui.BulletsText.text);
		Assert.Equal("2", Gui.BombsText.text);
		Assert.True(Gui.HUD.anchoredPosition3D.y > 700);

		EngineLoop.Frames(50);
		Assert.Equal(0f, Gui.Fader.color.a);
		Assert.Equal(new Vector3(0, 20), Gui.HUD.anchoredPosition3D);
		// AddPoints updates the six-digit points text at once.
		GM.AddPoints(42);
		Assert.Equal("000042", Gui.PointsText.text);
	}

	[Fact]
	public void PauseWaitsForThePanelsToSlideOutAndResumeBringsThemBack()
	{
		Level();
		EngineLoop.Frames(30);
		// The pause screen shows at once, but time stops only after the panels slide out.
		// timeScale is still 1 after 14 frames and 0 after 16, with the HUD at Screen.height.
		Gui.SetPause();
		Assert.True(Gui.PauseScreen.activeSelf);
		EngineLoop.Frames(14);
		Assert.Equal(1f, Time.timeScale);
		EngineLoop.Frames(2);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(Screen.height, Gui.HUD.anchoredPosition3D.y);

		// Resume restores time at once, and the HUD slides back to zero within 30 frames.
		Gui.ResumeGame();
		Assert.False(Gui.PauseScreen.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		EngineLoop.Frames(30);
		Assert.Equal(Vector3.zero, Gui.HUD.anchoredPosition3D);
	}

	[Fact]
	public void HudButtonsRestartLeaveOpenTheStoreAndHideTheirParts()
	{
		LevelNamed("3");
		EngineLoop.Frame();
		Gui.SetHUDActive(false);
		Gui.SetMobileControlsActive(false);
		Assert.False(Gui.HUD.gameObject.activeSelf || Gui.PointsText.enabled || Gui.Buttons.activeSelf);
		// The ad-free button opens a store URL containing "gameadfree".
		Gui.AdFree();
		Assert.Contains("gameadfree", Application.lastOpenedURL);

		// Restart and main menu both reset a paused timeScale of 0 to 1. Restart reloads level "3"
		// as a fresh scene without the hero.
		Time.timeScale = 0;
		Gui.OnRestart();
		EngineLoop.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("3", Application.loadedLevelName);
		Assert.Null(GameObject.Find("Hero"));

		LevelNamed("3");
		Time.timeScale = 0;
		Gui.OnMainMenu();
		EngineLoop.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);

		LevelNamed("3");
		// Escape, once the pause has stopped time, leaves to LevelSelection and also resets time.
		Gui.SetPause();
		EngineLoop.Frames(16);
		Input.SetKey(KeyCode.Escape, true);
		EngineLoop.Frame();
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void HeroReachingTheLevelEndSavesItShowsTheNextPanelAnAdAndFades()
	{
		LevelNamed("3");
		// Saved progress is 2 while in level "3". The crate overlapping the level end does not
		// trigger it, but the hero walking in within 12 frames does. Movement stops, progress
		// becomes 3, and the next panel shows score and ammo alongside one interstitial. Fifty
		// frames later the screen is faded.
		PlayerPrefs.SetInt("CompletedLevel", 2);
		Scene.Box("LevelEnd", new Vector3(3, 0), new Vector2(1, 2), true).AddComponent<LevelEnd>();
		Scene.Box("Crate", new Vector3(3, 0), new Vector2(0.5f, 0.5f), true).AddComponent<Rigidbody2D>().gravityScale = 0;
		EngineLoop.Frame();
		GM.AddPoints(70);
		int shown = AdmobAd.Instance().InterstitialShown;
		Assert.True(GM.CanMove);
		Assert.False(Gui.NextPanel.gameObject.activeSelf);

		CrossPlatformInputManager.SetAxis("Horizontal", 1);
		EngineLoop.Frames(12);
		Assert.False(GM.CanMove);
		Assert.Equal(3, PlayerPrefs.GetInt("CompletedLevel"));
		Assert.True(Gui.NextPanel.gameObject.activeSelf);
		Assert.Equal("Score : 70", Gui.NextScore.text);
		Assert.Equal("Bullets : 4", Gui.NextBullets.text);
		Assert.Equal("Launchers : 1", Gui.NextBomb.text);
		Assert.Equal(shown + 1, AdmobAd.Instance().InterstitialShown);
		EngineLoop.Frames(50);
		Assert.Equal(1f, Gui.Fader.color.a);
		Assert.False(AdmobAd.Instance().InterstitialLoaded);

		// NextButton loads LevelSelection on the next frame.
		Gui.NextButton();
		EngineLoop.Frame();
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelEndNeverLowersTheSavedLevelNorSavesALevelNamedOtherwise()
	{
		LevelNamed("3");
		EngineLoop.Frame();
		// A saved 5 is above level 3, so it stays 5. A level named "Boss" writes no key at all.
		PlayerPrefs.SetInt("CompletedLevel", 5);
		GM.OnLevelEnd();
		Assert.Equal(5, PlayerPrefs.GetInt("CompletedLevel"));

		LevelNamed("Boss");
		EngineLoop.Frame();
		PlayerPrefs.DeleteAll();
		GM.OnLevelEnd();
		Assert.False(PlayerPrefs.HasKey("CompletedLevel"));
	}

	[Fact]
	public void AdManagerSurvivesLevelLoadsAndDrivesTheAdPlugIn()
	{
		// The ad manager registers as _instance and loads an interstitial without showing it. It
		// survives a level load together with its agent and listener. Each banner call is
		// reflected in the plug-in flags, and the last two interstitial calls add one show each.
		AdManager ads = Scene.Ads();
		AdmobAd plugin = AdmobAd.Instance();
		int shown = plugin.InterstitialShown;
		EngineLoop.Frame();
		Assert.Same(ads, AdManager._instance);
		Assert.True(plugin.InterstitialLoaded);
		Assert.Equal(shown, plugin.InterstitialShown);

		Application.LoadLevel("2");
		EngineLoop.Frame();
		Assert.True(ads && ads.AdAgent && ads.AdListener);

		ads.LoadBanner();
		ads.showBanner();
		Assert.True(plugin.BannerLoaded && plugin.BannerShown);
		ads.HideBanner();
		Assert.False(plugin.BannerShown);
		ads.DestroyBanner();
		Assert.False(plugin.BannerLoaded);
		ads.ShowInterstitial();
		ads.LoadAndShowIntestitial();
		Assert.Equal(shown + 2, plugin.InterstitialShown);
	}
}
