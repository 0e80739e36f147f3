// The host's part of a level: builds the objects a scene file would hold, in code, the way the
// game's scripts expect them joined. Used by the example and by the tests.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
	public const int Ground = 8, Enemies = 9;

	public static AdManager Ads()
	{
		var ads = new GameObject("AdManager").AddComponent<AdManager>();
		ads.AdAgent = new GameObject("AdAgent").transform;
		ads.AdListener = new GameObject("AdListener").transform;
		return ads;
	}

	/// <summary>The "Manager" object with GameManager and LevelManager.</summary>
	public static GameManager Manager(int bullets, int bombs)
	{
		var manager = new GameObject("Manager") { tag = "Manager" };
		GameManager gm = manager.AddComponent<GameManager>();
		gm.Bullets = bullets;
		gm.Bombs = bombs;
		manager.AddComponent<LevelManager>();
		return gm;
	}

	/// <summary>The "GUI" object with GUIManager and the panels and texts it uses.</summary>
	public static GUIManager Gui()
	{
		var gui = new GameObject("GUI") { tag = "GUI" }.AddComponent<GUIManager>();
		gui.HUD = Part<RectTransform>("HUD");
		gui.PauseScreen = Part<RectTransform>("PauseScreen").gameObject;
		gui.Buttons = Part<RectTransform>("Buttons").gameObject;
		gui.BasicControls = Part<RectTransform>("BasicControls");
		gui.PowerChooser = Part<RectTransform>("PowerChooser");
		gui.NextPanel = Part<RectTransform>("NextPanel");
		gui.NextScore = Part<Text>("NextScore");
		gui.NextBullets = Part<Text>("NextBullets");
		gui.NextBomb = Part<Text>("NextBomb");
		gui.PointsText = Part<Text>("PointsText");
		gui.BombsText = Part<Text>("BombsText");
		gui.BulletsText = Part<Text>("BulletsText");
		gui.Fader = Part<Image>("Fader");
		return gui;
	}

	/// <summary>The hero tagged "Hero", a 1x2 box with ground checks at its feet.</summary>
	public static PlatformerCharacter Hero(Vector3 position)
	{
		var hero = new GameObject("Hero") { tag = "Hero" };
		hero.SetActive(false);
		hero.transform.position = position;
		hero.AddComponent<Rigidbody2D>();
		hero.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
		hero.AddComponent<Animator>();
		hero.AddComponent<SpriteRenderer>();
		hero.AddComponent<PlayerStates>();
		PlatformerCharacter character = hero.AddComponent<PlatformerCharacter>();
		character.m_GroundCheck_Left = Child(hero, "GroundCheckLeft", new Vector3(-0.4f, -1));
		character.m_GroundCheck_Right = Child(hero, "GroundCheckRight", new Vector3(0.4f, -1));
		Set(character, "m_WhatIsGround", (LayerMask)(1 << Ground));
		hero.AddComponent<Platformer2DUserControl>();
		PlayerAttack attack = hero.AddComponent<PlayerAttack>();
		attack.HitLayers = 1 << Enemies;
		attack.Launcher = Child(hero, "Launcher", Vector3.zero).gameObject;
		attack.Launcher.tag = "Launcher";
		hero.SetActive(true);
		return character;
	}

	/// <summary>A floor on the ground layer whose top is at y = -1.</summary>
	public static GameObject Floor(float x, float width)
	{
		GameObject floor = Box("Floor", new Vector3(x, -1.5f), new Vector2(width, 1), false);
		floor.layer = Ground;
		return floor;
	}

	public static T Part<T>(string name) where T : Component
	{
		var go = new GameObject(name);
		go.AddComponent<RectTransform>();
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	public static Transform Child(GameObject parent, string name, Vector3 localPosition)
	{
		var child = new GameObject(name).transform;
		child.SetParent(parent.transform, false);
		child.localPosition = localPosition;
		return child;
	}

	public static GameObject Box(string name, Vector3 position, Vector2 size, bool trigger)
	{
		var go = new GameObject(name);
		go.transform.position = position;
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = size;
		box.isTrigger = trigger;
		return go;
	}

	/// <summary>Sets a private serialized field, as the engine does from a scene.</summary>
	public static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
