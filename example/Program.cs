// The start: does the engine host's part. It builds a small level in code, plays it with the
// on-screen input through EngineLoop frames, and prints what happened.
using System;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

static class Program
{
	static void Main()
	{
		Application.LoadLevel("1");
		EngineLoop.Frame();

		Scene.Ads();
		GameManager gm = Scene.Manager(3, 1);
		GUIManager gui = Scene.Gui();
		var controls = new GameObject("Controls").AddComponent<Controls>();
		controls.SwordButton = Scene.Part<RectTransform>("SwordButton").gameObject;
		controls.GunButton = Scene.Part<RectTransform>("GunButton").gameObject;
		controls.BombButton = Scene.Part<RectTransform>("BombButton").gameObject;
		PlatformerCharacter hero = Scene.Hero(Vector3.zero);
		PlayerAttack attack = hero.GetComponent<PlayerAttack>();

		Scene.Floor(10, 40);
		Scene.Box("CheckPoint", new Vector3(3, 0), new Vector2(1, 2), true).AddComponent<CheckPoint>();
		Scene.Box("LevelEnd", new Vector3(14, 0), new Vector2(1, 2), true).AddComponent<LevelEnd>();

		GameObject bullet = Scene.Box("Bullet", Vector3.zero, new Vector2(0.3f, 0.3f), true);
		bullet.SetActive(false);
		var turret = Scene.Box("Turret", new Vector3(10, 0), new Vector2(1, 2), true).AddComponent<EnemyGunShoot>();
		turret.gameObject.layer = Scene.Enemies;
		turret.gameObject.AddComponent<SpriteRenderer>();
		turret.CurrentHealth = 20;
		turret.PointsWhenDestroyed = 100;
		turret.Projectile = bullet.AddComponent<PathedProjectile>();
		turret.Destination = Scene.Child(turret.gameObject, "Destination", new Vector3(-12, 0));
		turret.Speed = 4;
		turret.FireRate = 2;

		EngineLoop.Frame();
		Report("level \"" + Application.loadedLevelName + "\" built", hero, gm);

		CrossPlatformInputManager.SetAxis("Horizontal", 1);
		EngineLoop.Frames(25);
		CrossPlatformInputManager.SetAxis("Horizontal", 0);
		EngineLoop.Frames(5);
		Report("walked right past the checkpoint", hero, gm);

		CrossPlatformInputManager.SetButtonDown("Jump");
		EngineLoop.Frames(10);
		Report("jumped", hero, gm);
		EngineLoop.Frames(80);
		Report("landed", hero, gm);

		controls.ChangeAttack("Gun");
		attack.Attack();
		attack.Attack();
		EngineLoop.Frame();
		Report("switched to the gun and fired twice at the turret", hero, gm);

		CrossPlatformInputManager.SetAxis("Horizontal", 1);
		EngineLoop.Frames(60);
		Report("walked on to the level end", hero, gm);
		Console.WriteLine("  hero can move: " + gm.CanMove + "; next panel: " + gui.NextScore.text + ", " + gui.NextBullets.text + ", " + gui.NextBomb.text);
		Console.WriteLine("  CompletedLevel saved: " + PlayerPrefs.GetInt("CompletedLevel") + ", interstitials shown: " + AdmobAd.Instance().InterstitialShown);

		gui.NextButton();
		EngineLoop.Frame();
		Console.WriteLine("pressed Next: level loaded is \"" + Application.loadedLevelName + "\"");
	}

	static void Report(string step, PlatformerCharacter hero, GameManager gm)
	{
		Console.WriteLine("{0}: hero at {1}, health {2}, grounded {3}, points {4}, bullets {5}",
			step, hero.transform.position, hero.Health, hero.m_Grounded, gm.Points, gm.Bullets);
	}
}
