/*
 * Tests the hero's three attacks, turret and shooting-enemy fire, and the boss fight. Each test
 * builds a small scene in code and steps the engine frame by frame. It calls Level from the shared
 * Frame base for the manager, GUI and hero at the origin, adds enemies, then advances with
 * EngineLoop.Frame or Frames. Asserts check health, ammo counts, GUI text and animator flags. The
 * Turret helper gives each EnemyGunShoot an inactive bullet template, so the spawned copies are
 * the ones later found by the name "Bullet(Clone)".
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : Frame
{
	/// <summary>
	/// Builds a turret at (x, 0) on the Enemies layer with the given health, worth 50 points, with
	/// Speed 10 and FireRate 1. Its Destination starts at the origin; callers move it when the aim
	/// matters.
	/// </summary>
	static EnemyGunShoot Turret(float x, int health)
	{
		GameObject bullet = Scene.Box("Bullet", Vector3.zero, new Vector2(0.3f, 0.3f), true);
		// The template stays inactive, so it neither shows nor collides; the turret's shots appear
		// as clones of it.
		bullet.SetActive(false);
		var turret = Scene.Box("Turret", new Vector3(x, 0), new Vector2(1, 2), true).AddComponent<EnemyGunShoot>();
		turret.gameObject.layer = Scene.Enemies;
		turret.gameObject.AddComponent<SpriteRenderer>();
		turret.CurrentHealth = health;
		turret.PointsWhenDestroyed = 50;
		turret.Projectile = bullet.AddComponent<PathedProjectile>();
		turret.Destination = new GameObject("Destination").transform;
		turret.Speed = 10;
		turret.FireRate = 1;
		return turret;
	}

	[Fact]
	public void ControlsShowOnlyTheChosenAttackButtonAndSetTheAttack()
	{
		Level(0, 0);
		var controls = new GameObject("Controls").AddComponent<Controls>();
		controls.SwordButton = Scene.Part<RectTransform>("Sword").gameObject;
		controls.GunButton = Scene.Part<RectTransform>("Gun").gameObject;
		controls.BombButton = Scene.Part<RectTransform>("Bomb").gameObject;
		// One frame lets Controls start up, so the sword is the active attack and only its button
		// is shown.
		EngineLoop.Frame();
		PlayerAttack attack = Hero.GetComponent<PlayerAttack>();
		Animator anim = Hero.GetComponent<Animator>();
		Assert.Equal(PlayerAttack.ActiveAttack.Sword, attack.activeAttack);
		Assert.True(controls.SwordButton.activeSelf && !controls.GunButton.activeSelf && !controls.BombButton.activeSelf);

		// Switching to Bomb sets the attack, shows only its button and sets only its animator
		// bool. The newly shown button starts at scale zero and has grown back to scale one 30
		// frames later.
		controls.ChangeAttack("Bomb");
		Assert.Equal(PlayerAttack.ActiveAttack.Bomb, attack.activeAttack);
		Assert.True(!controls.SwordButton.activeSelf && !controls.GunButton.activeSelf && controls.BombButton.activeSelf);
		Assert.True(anim.GetBool("Bomb") && !anim.GetBool("Sword") && !anim.GetBool("Gun"));
		Assert.Equal(Vector3.zero, controls.BombButton.transform.localScale);
		EngineLoop.Frames(30);
		Assert.Equal(Vector3.one, controls.BombButton.transform.localScale);

		// Picking Gun twice in a row still leaves its button at scale zero. An unknown name like
		// "Launcher" keeps Gun selected and leaves the buttons as they were.
		controls.ChangeAttack("Gun");
		controls.ChangeAttack("Gun");
		Assert.Equal(Vector3.zero, controls.GunButton.transform.localScale);
		Assert.True(anim.GetBool("Gun") && !anim.GetBool("Bomb"));
		controls.ChangeAttack("Launcher");
		Assert.Equal(PlayerAttack.ActiveAttack.Gun, attack.activeAttack);
		Assert.True(controls.GunButton.activeSelf && !controls.BombButton.activeSelf);
	}

	[Fact]
	public void SwordHurtsInReachInFrontOnlyAndGunSpendsABulletOnTheFirstAhead()
	{
		// One bullet and no bombs. The turret 1.2 ahead checks reach, the one 1.2 behind checks
		// facing, and the one at 4 checks distance. Only the near one loses SwordDamage.
		Level(1, 0);
		EnemyGunShoot near = Turret(1.2f, 100), behind = Turret(-1.2f, 100), far = Turret(4, 100);
		EngineLoop.Frame();
		PlayerAttack attack = Hero.GetComponent<PlayerAttack>();

		attack.Attack();
		Assert.Equal(100 - attack.SwordDamage, near.CurrentHealth);
		Assert.Equal(100, behind.CurrentHealth);
		Assert.Equal(100, far.CurrentHealth);

		// With one bullet, two gun attacks spend it once: the count and its text reach 0, and the
		// near turret loses GunDamage a single time. The farther turret in the same line keeps
		// 100, so the shot stops at the first enemy ahead.
		attack.activeAttack = PlayerAttack.ActiveAttack.Gun;
		attack.Attack();
		attack.Attack();
		Assert.Equal(0, GM.Bullets);
		Assert.Equal("0", Gui.BulletsText.text);
		Assert.Equal(100 - attack.SwordDamage - attack.GunDamage, near.CurrentHealth);
		Assert.Equal(100, far.CurrentHealth);
	}

	[Fact]
	public void OnlyTheLauncherHurtsTheLaserAndItsLastBombIsSpentOnce()
	{
		Level(1, 1);
		var laser = Scene.Box("Laser", new Vector3(3, 0), new Vector2(1, 2), false).AddComponent<LaserHealth>();
		laser.gameObject.layer = Scene.Enemies;
		laser.CurrentHealth = 30;
		laser.PointsWhenDestroyed = 20;
		laser.DestroyEffect = new GameObject("Sparks");
		laser.DestroyEffect.SetActive(false);
		PlayerAttack attack = Hero.GetComponent<PlayerAttack>();
		EngineLoop.Frame();

		// The gun shot leaves the laser's 30 health untouched. The single bomb destroys it: the
		// laser is deactivated, a "Sparks(Clone)" effect appears and its 20 points are added.
		attack.activeAttack = PlayerAttack.ActiveAttack.Gun;
		attack.Attack();
		Assert.Equal(30, laser.CurrentHealth);

		attack.activeAttack = PlayerAttack.ActiveAttack.Bomb;
		attack.Attack();
		Assert.Equal(0, GM.Bombs);
		Assert.Equal("0", Gui.BombsText.text);
		Assert.False(laser.gameObject.activeSelf);
		Assert.NotNull(GameObject.Find("Sparks(Clone)"));
		Assert.Equal(20, GM.Points);

		// The laser is revived at full health to show that with zero bombs the bomb attack does no
		// damage.
		laser.gameObject.SetActive(true);
		laser.CurrentHealth = 30;
		attack.Attack();
		Assert.Equal(30, laser.CurrentHealth);
	}

	[Fact]
	public void TurretShotsFlyToTheirDestinationAndCostTheHeroTenOnTheWay()
	{
		// The turret at x 2 aims at x −2, so its shots cross the hero at the origin. After 52
		// frames a shot has just left, still between 1.5 and 2. Forty frames later it has hit the
		// hero for 10 and is destroyed.
		Level(0, 0);
		EnemyGunShoot turret = Turret(2, 10);
		turret.Destination.position = new Vector3(-2, 0);
		EngineLoop.Frames(52);
		GameObject shot = GameObject.Find("Bullet(Clone)");
		Assert.InRange(shot.transform.position.x, 1.5f, 2f);
		EngineLoop.Frames(40);
		Assert.Equal(90, Hero.Health);
		Assert.True(shot == null);

		// With the hero deactivated, the next shot is still alive 20 frames on and gone 30 frames
		// later, so shots also end without a hit.
		Hero.gameObject.SetActive(false);
		EngineLoop.Frames(20);
		Assert.NotNull(GameObject.Find("Bullet(Clone)"));
		EngineLoop.Frames(30);
		Assert.Null(GameObject.Find("Bullet(Clone)"));
	}

	[Fact]
	public void TouchingATurretHurtsAndAKilledOneScoresStopsFiringAndGoes()
	{
		// One gun shot kills the 10-health turret, so GunDamage is at least 10. Points are
		// zero-padded to six digits: 50 shows as "000050".
		Level(1, 0);
		EnemyGunShoot turret = Turret(3, 10);
		turret.Destination.position = new Vector3(10, 0);
		EngineLoop.Frame();
		Hero.GetComponent<PlayerAttack>().activeAttack = PlayerAttack.ActiveAttack.Gun;
		Hero.GetComponent<PlayerAttack>().Attack();

		Assert.True(turret.Dead);
		Assert.False(turret.GetComponent<Collider2D>().enabled);
		Assert.Equal("000050", Gui.PointsText.text);
		// The dead turret fires nothing and stays for 99 more frames, then is removed within 2
		// more.
		EngineLoop.Frames(99);
		Assert.NotNull(GameObject.Find("Turret"));
		Assert.Null(GameObject.Find("Bullet(Clone)"));
		EngineLoop.Frames(2);
		Assert.Null(GameObject.Find("Turret"));

		// A new turret overlapping the hero at x 0.5 costs the hero 10 health by touch within one
		// frame.
		Turret(0.5f, 10);
		EngineLoop.Frame();
		Assert.Equal(90, Hero.Health);
	}

	[Fact]
	public void ShootingEnemyFacesItsTargetOnEitherSideAndPlaysShootAndDeath()
	{
		// Same shooter set-up as a turret, but on an EnemyShoot with an animator. HitLayers 1 << 0
		// masks layer 0 only, and Destination is a child placed 8 units to its left.
		Level(0, 0);
		GameObject bullet = Scene.Box("Bullet", Vector3.zero, new Vector2(0.3f, 0.3f), true);
		bullet.SetActive(false);
		var enemy = Scene.Box("Enemy", new Vector3(6, 0), new Vector2(1, 2), true).AddComponent<EnemyShoot>();
		enemy.gameObject.layer = Scene.Enemies;
		enemy.gameObject.AddComponent<Animator>();
		enemy.gameObject.AddComponent<SpriteRenderer>();
		enemy.HitLayers = 1 << 0;
		enemy.CurrentHealth = 10;
		enemy.Projectile = bullet.AddComponent<PathedProjectile>();
		enemy.Destination = Scene.Child(enemy.gameObject, "Destination", new Vector3(-8, 0));
		enemy.Speed = 5;
		enemy.FireRate = 0.5f;
		Animator anim = enemy.GetComponent<Animator>();

		// The hero at the origin is left of the enemy at 6, so within 2 frames the enemy faces
		// left with a negative x scale. Shoot is set by frame 27. Moving the hero to x 12 flips
		// the enemy to a positive scale in one frame.
		EngineLoop.Frames(2);
		Assert.True(enemy.transform.localScale.x < 0);
		Assert.False(anim.GetBool("Shoot"));
		EngineLoop.Frames(25);
		Assert.True(anim.GetBool("Shoot"));
		Hero.transform.position = new Vector3(12, 0);
		EngineLoop.Frame();
		Assert.True(enemy.transform.localScale.x > 0);

		// Damage equal to its 10 health sets Death and disables the enemy's collider.
		enemy.TakeDamage(10, Hero.gameObject);
		Assert.True(anim.GetBool("Death"));
		Assert.False(enemy.GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void TheBossPatrolsFiresAndEndsTheLevelOnceHitDownToThirty()
	{
		// The end text, health slider, Controls object and hidden cage are created for the boss's
		// defeat to act on, as the asserts below show.
		Level(0, 0);
		Scene.Part<Text>("LevelEndText");
		Slider slider = Scene.Part<Slider>("EnemyHealthSlider");
		GameObject controls = new GameObject("Controls");
		Scene.Box("Cage", Vector3.zero, Vector2.zero, true).AddComponent<SpriteRenderer>().enabled = false;
		GameObject bullet = Scene.Box("BossBullet", Vector3.zero, new Vector2(0.3f, 0.3f), true);
		bullet.AddComponent<Rigidbody2D>().gravityScale = 0;
		bullet.AddComponent<FinalEnemyBullet>().DestroyEffect = new GameObject("Puff");
		bullet.SetActive(false);
		// The boss at x 5 patrols between LeftPos 0.8 and RightPos 7 at MoveSpeed 5. It fires
		// BossBullet clones from a GunPoint placed 0.8 ahead.
		GameObject go = Scene.Box("Boss", new Vector3(5, 0), new Vector2(1, 2), true);
		go.AddComponent<Rigidbody2D>().gravityScale = 0;
		go.AddComponent<Animator>();
		go.AddComponent<SpriteRenderer>();
		FinalEnemy boss = go.AddComponent<FinalEnemy>();
		boss.CurrentHealth = 100;
		boss.Projectile = bullet;
		boss.GunPoint = Scene.Child(go, "GunPoint", new Vector3(0.8f, 0)).gameObject;
		boss.LeftPos = new GameObject("Left");
		boss.LeftPos.transform.position = new Vector3(0.8f, 0);
		boss.RightPos = new GameObject("Right");
		boss.RightPos.transform.position = new Vector3(7, 0);
		boss.MoveSpeed = 5;
		boss.BulletSpeed = 500;
		// After 36 frames it is heading left (x below 7, negative scale) in its launcher attack,
		// with a shot already past its gun side. Thirty frames later that shot has hit the hero
		// for 10 and gone; 20 more frames cost the hero 5 more.
		EngineLoop.Frames(36);

		Assert.True(go.transform.position.x < 7 && go.transform.localScale.x < 0);
		Assert.True(go.GetComponent<Animator>().GetBool("launcherAttack"));
		Assert.True(GameObject.Find("BossBullet(Clone)").transform.position.x < go.transform.position.x - 0.7f);
		EngineLoop.Frames(30);
		Assert.Equal(90, Hero.Health);
		Assert.Null(GameObject.Find("BossBullet(Clone)"));
		EngineLoop.Frames(20);
		Assert.Equal(85, Hero.Health);

		// 100 − 60 = 40 keeps the collider on. Another 10 brings health to 30, which ends the
		// fight: the slider shows 30, the collider is off, the body is kinematic, Controls is
		// hidden and the cage shown. Then 151 frames fade to opaque with the end text, and 100
		// more load LevelSelection.
		boss.TakeDamage(60, Hero.gameObject);
		Assert.True(go.GetComponent<Collider2D>().enabled);
		boss.TakeDamage(10, Hero.gameObject);
		Assert.Equal(30, slider.value);
		Assert.False(go.GetComponent<Collider2D>().enabled);
		Assert.True(go.GetComponent<Rigidbody2D>().isKinematic);
		Assert.False(controls.activeSelf);
		Assert.True(GameObject.Find("Cage").GetComponent<SpriteRenderer>().enabled);
		EngineLoop.Frames(151);
		Assert.Equal(1f, Gui.Fader.color.a);
		Assert.True(GameObject.Find("LevelEndText").GetComponent<Text>().enabled);
		EngineLoop.Frames(100);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}
}
