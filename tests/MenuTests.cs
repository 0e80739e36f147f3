/*
 * Tests the intro, auto-typing text, the gallery, the loading bar, level selection and unlocking,
 * and settings. Each is built from bare GameObjects and Scene.Part UI pieces rather than from
 * Level. Loads show in Application.loadedLevelName, which in these tests is still "" on the frame
 * before the new name appears. Progress comes from the "CompletedLevel" prefs key, cleared by the
 * Frame base before each test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Frame
{
	[Fact]
	public void IntroTypesTheHeroLineThenTheEnemyLineAndOpensTheMainMenu()
	{
		var go = new GameObject("Intro");
		// Built inactive and activated after its fields are set, so its start-up sees the fader,
		// image and texts.
		go.SetActive(false);
		FadeInFadeOut intro = go.AddComponent<FadeInFadeOut>();
		intro.Fader = Scene.Part<Image>("Fader");
		intro.Fader.color = Color.black;
		intro.PlayerImage = Scene.Part<Image>("Player");
		intro.HeroDialogue = Scene.Part<Text>("HeroLine");
		intro.EnemyDialogue = Scene.Part<Text>("EnemyLine");
		intro.duration = 1;
		go.SetActive(true);

		EngineLoop.Frames(52);
		Assert.Equal(0f, intro.Fader.color.a);
		Assert.Equal("I will find", intro.HeroDialogue.text);
		EngineLoop.Frames(93);
		Assert.Equal("I will find him....", intro.HeroDialogue.text);
		Assert.False(intro.HeroDialogue.enabled);
		Assert.Equal(1f, intro.Fader.color.a, 3);
		Assert.True(intro.PlayerImage.enabled);
		// One frame later the player image is hidden and the enemy line shows its first letter.
		// 129 frames complete it, and the main menu loads one frame after the next 50.
		EngineLoop.Frame();
		Assert.False(intro.PlayerImage.enabled);
		Assert.Equal("T", intro.EnemyDialogue.text);
		EngineLoop.Frames(129);
		Assert.Equal("The journey of Revenge....", intro.EnemyDialogue.text);
		EngineLoop.Frames(50);
		Assert.Equal("", Application.loadedLevelName);
		EngineLoop.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void AutoTypedTextGrowsOneLetterEveryThreeTenthsOfASecond()
	{
		// The first letter appears after 15 frames and the second on the very next frame. 390 more
		// frames finish the 28-character line.
		GUIText text = new GameObject("Text").AddComponent<GUIText>();
		text.gameObject.AddComponent<AutoTYpe>();
		EngineLoop.Frames(15);
		Assert.Equal("T", text.text);
		EngineLoop.Frame();
		Assert.Equal("Th", text.text);
		EngineLoop.Frames(15 * 26);
		Assert.Equal("This is auto typing text ...", text.text);
	}

	/// <summary>
	/// Builds a gallery with a main camera, an item template holding icon, name and reflection
	/// parts, and two entries, Forest and Cave, each with a 4×4 sprite.
	/// </summary>
	static bl_GalleryManager Gallery(UGFType type, bool animated)
	{
		new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		var prefab = new GameObject("Item");
		// The template stays inactive so its own item script does not start; only the manager's
		// copies do.
		prefab.SetActive(false);
		prefab.transform.position = new Vector3(2, 0);
		if (animated) prefab.AddComponent<Animation>();
		bl_GalleryItem item = prefab.AddComponent<bl_GalleryItem>();
		item.m_Type = type;
		item.Icon = Scene.Part<Image>("Icon");
		item.m_Text = Scene.Part<Text>("Name");
		item.Reflection = Scene.Part<Image>("Reflection");
		// 2×2 texture used as the reflection's alpha mask.
		item.MaskTextureReflective = new Texture2D(2, 2);
		foreach (Component part in new Component[] { item.Icon, item.m_Text, item.Reflection })
			part.transform.SetParent(prefab.transform);
		var manager = new GameObject("UGalleryManager").AddComponent<bl_GalleryManager>();
		manager.ItemPrefab = item;
		manager.Panel = Scene.Part<RectTransform>("Panel");
		foreach (string name in new[] { "Forest", "Cave" })
			manager.Items.Add(new bl_UGFInfo { m_ItemName = name, m_ItemIcon = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero) });
		// One frame lets the manager create an item under Panel for each entry.
		EngineLoop.Frame();
		return manager;
	}

	[Fact]
	public void GalleryMakesAMirroredItemPerEntryCentresTheFirstAndAnimatesHover()
	{
		bl_GalleryManager manager = Gallery(UGFType.Reflection, true);
		Assert.Equal(2, manager.Panel.childCount);
		bl_GalleryItem first = manager.Panel.GetChild(0).GetComponent<bl_GalleryItem>();
		bl_GalleryItem second = manager.Panel.GetChild(1).GetComponent<bl_GalleryItem>();
		Assert.Equal("Cave", second.m_Text.text);
		Assert.Same(manager.Items[0].m_ItemIcon, first.Icon.sprite);
		// The reflection's material shows the icon texture flipped horizontally (scale −1, offset
		// 1), with the mask as _Alpha.
		Material mirror = first.Reflection.material;
		Assert.Same(first.Icon.sprite.texture, mirror.GetTexture("_MainTex"));
		Assert.Same(first.MaskTextureReflective, mirror.GetTexture("_Alpha"));
		Assert.Equal(-1f, mirror.GetTextureScale("_MainTex").x);
		Assert.Equal(1f, mirror.GetTextureOffset("_MainTex").x);

		// The first item is centred and plays OnCenterR, while the second plays OnExitR.
		Animation anim = first.GetComponent<Animation>();
		Assert.True(first.OnCenter && anim.IsPlaying("OnCenterR"));
		Assert.True(second.GetComponent<Animation>().IsPlaying("OnExitR"));
		// Hover plays Gradient forward; leaving sets it to its end with speed −1 so it runs back.
		// Hovering the non-centred item leaves OnExitR playing.
		first.OnMouseEvent(true);
		Assert.True(anim.IsPlaying("Gradient") && anim["Gradient"].speed == 1);
		first.OnMouseEvent(false);
		Assert.Equal(anim["Gradient"].length, anim["Gradient"].time);
		Assert.Equal(-1f, anim["Gradient"].speed);
		second.OnMouseEvent(true);
		Assert.True(second.GetComponent<Animation>().IsPlaying("OnExitR"));

		// Opening the first item's full window loads level "1".
		first.OpenFullWindow();
		EngineLoop.Frame();
		Assert.Equal("1", Application.loadedLevelName);
	}

	[Fact]
	public void NormalGalleryItemsHideTheReflectionAndGoOnWithoutAnimation()
	{
		// A Normal item without an Animation component hides its reflection and still counts as
		// centred.
		bl_GalleryManager manager = Gallery(UGFType.Normal, false);
		bl_GalleryItem first = manager.Panel.GetChild(0).GetComponent<bl_GalleryItem>();
		Assert.Equal("Forest", first.m_Text.text);
		Assert.False(first.Reflection.gameObject.activeSelf);
		Assert.True(first.OnCenter);
	}

	[Fact]
	public void LoadingBarFollowsTheProgressUntilTheLevelSelectionLoads()
	{
		var loader = new GameObject("Loader").AddComponent<ClickToLoadAsync>();
		loader.loadingBar = Scene.Part<Slider>("Bar");
		// After ClickAsync the bar shows 0.3 at 2 frames and 0.6 at 3. LevelSelection loads on the
		// frame after.
		loader.ClickAsync(null);
		EngineLoop.Frames(2);
		Assert.Equal(0.3f, loader.loadingBar.value, 3);
		EngineLoop.Frame();
		Assert.Equal(0.6f, loader.loadingBar.value, 3);
		Assert.Equal("", Application.loadedLevelName);
		EngineLoop.Frame();
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	static LevelSelection Selection()
	{
		// Four buttons named "1" to "4"; one frame lets LevelSelection lay them out.
		var selection = new GameObject("LevelSelection").AddComponent<LevelSelection>();
		selection.ScrollPanel = Scene.Part<RectTransform>("Panel");
		selection.scrollbar = Scene.Part<Scrollbar>("Scrollbar");
		for (int i = 1; i <= 4; i++)
			selection.LevelButtons.Add(Scene.Part<Button>(i.ToString()));
		EngineLoop.Frame();
		return selection;
	}

	[Fact]
	public void LevelSelectionLaysTheButtonsOutAndLoadsTheClickedLevel()
	{
		// With level 2 completed, the panel is 2560 wide at x 768 and holds the buttons, and the
		// scrollbar reads 0.4. After 50 frames the fourth button sits at x 1536 = 3 × 512.
		PlayerPrefs.SetInt("CompletedLevel", 2);
		LevelSelection selection = Selection();
		Assert.Equal(2560f, selection.ScrollPanel.rect.width);
		Assert.Equal(768f, selection.ScrollPanel.anchoredPosition3D.x);
		Assert.Same(selection.ScrollPanel, selection.LevelButtons[3].transform.parent);
		Assert.Equal(0.4f, selection.scrollbar.value, 3);
		EngineLoop.Frames(50);
		Assert.Equal(1536f, selection.LevelButtons[3].GetComponent<RectTransform>().anchoredPosition3D.x);

		// Clicking the third button grows it to scale 1.1 over 25 frames, and level "3" loads
		// after 25 more.
		selection.OnLevelClick(selection.LevelButtons[2]);
		EngineLoop.Frames(25);
		Assert.Equal(1.1f, selection.LevelButtons[2].transform.localScale.x, 3);
		Assert.Equal("", Application.loadedLevelName);
		EngineLoop.Frames(25);
		Assert.Equal("3", Application.loadedLevelName);
	}

	static CheckLevel Levels()
	{
		// Ten children, Level0 to Level9, each with a CanvasGroup read back through Levels.
		var check = new GameObject("Levels").AddComponent<CheckLevel>();
		check.scrollbar = Scene.Part<Scrollbar>("Scrollbar");
		for (int i = 0; i < 10; i++)
			new GameObject("Level" + i).AddComponent<CanvasGroup>().transform.SetParent(check.transform);
		return check;
	}

	[Fact]
	public void LevelsUpToTheCompletedOneAreUnlocked()
	{
		// Completed level 3 opens indices 0 to 3: index 3 is interactable and 4 is not, and the
		// scrollbar is 3 / 10 = 0.3. Buttons named "3" and "4" with CheckLevelEnabled follow the
		// same rule.
		PlayerPrefs.SetInt("CompletedLevel", 3);
		CheckLevel check = Levels();
		Button three = Scene.Part<Button>("3"), four = Scene.Part<Button>("4");
		three.gameObject.AddComponent<CheckLevelEnabled>();
		four.gameObject.AddComponent<CheckLevelEnabled>();
		EngineLoop.Frame();
		Assert.True(check.Levels[3].interactable);
		Assert.False(check.Levels[4].interactable);
		Assert.Equal(0.3f, check.scrollbar.value, 3);
		Assert.True(three.interactable);
		Assert.False(four.interactable);
	}

	[Fact]
	public void WithNothingSavedOnlyTheFirstLevelOpensAndEscapeLeaves()
	{
		// With no saved key, only the first entry opens and the scrollbar is 0. Escape then
		// returns to MainMenu.
		CheckLevel check = Levels();
		LevelSelection selection = Selection();
		Assert.True(check.Levels[0].interactable);
		Assert.False(check.Levels[1].interactable);
		Assert.Equal(0f, selection.scrollbar.value);
		Input.SetKey(KeyCode.Escape, true);
		EngineLoop.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsSaveTheTogglesAndKeepASavedMusicChoice()
	{
		var settings = new GameObject("Settings").AddComponent<SettingsScript>();
		settings.GameSfx = Scene.Part<Toggle>("Sfx");
		settings.BackGroundMusic = Scene.Part<Toggle>("Music");
		// The first frame stores "true" for background music and leaves GameSfx unset. The change
		// methods then save the toggles as "true" or "false" strings.
		EngineLoop.Frame();
		Assert.Equal("true", PlayerPrefs.GetString("BackgroundMusic"));
		Assert.False(PlayerPrefs.HasKey("GameSfx"));
		settings.ChangeBackGroundMusic();
		settings.GameSfx.isOn = true;
		settings.ChangeGameSound();
		Assert.Equal("false", PlayerPrefs.GetString("BackgroundMusic"));
		Assert.Equal("true", PlayerPrefs.GetString("GameSfx"));

		// A second SettingsScript keeps the saved "false" rather than writing its default.
		new GameObject("Settings").AddComponent<SettingsScript>();
		EngineLoop.Frame();
		Assert.Equal("false", PlayerPrefs.GetString("BackgroundMusic"));
	}
}
