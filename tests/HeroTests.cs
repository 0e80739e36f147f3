/*
 * Checks hero movement, jumping, wall handling, damage, checkpoints and the pit by setting
 * CrossPlatformInputManager axes and buttons and stepping EngineLoop. Most tests build the level
 * through Frame.Level and run one frame before setting input, so the components have started. One
 * test instead assembles a bare PlatformerCharacter2D to check the stock character's Move
 * directly.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets._2D;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class HeroTests : Frame
{
	[Fact]
	public void HeroWalksRightOnTheGroundWithTheAxisAndTurnsBack()
	{
		Level();
		EngineLoop.Frame();
		CrossPlatformInputManager.SetAxis("Horizontal", 1);
		// 25 frames at full axis cover 5 units, 0.2 per frame, and the animator gets Speed 1.
		EngineLoop.Frames(25);

		Assert.Equal(5f, Hero.transform.position.x, 1);
		Assert.Equal(0f, Hero.transform.position.y, 1);
		Assert.True(Hero.m_FacingRight);
		Assert.Equal(1f, Hero.GetComponent<Animator>().GetFloat("Speed"));

		// Half axis backwards covers 20 × 0.1 = 2 units, from 5 to 3. The sprite flips through a
		// negative x scale and Speed becomes 0.5, the axis magnitude.
		CrossPlatformInputManager.SetAxis("Horizontal", -0.5f);
		EngineLoop.Frames(20);
		Assert.Equal(3f, Hero.transform.position.x, 1);
		Assert.False(Hero.m_FacingRight);
		Assert.True(Hero.transform.localScale.x < 0);
		Assert.Equal(0.5f, Hero.GetComponent<Animator>().GetFloat("Speed"));
	}

	[Fact]
	public void JumpLiftsAGroundedHeroOnlyAndItLandsAgain()
	{
		Level();
		EngineLoop.Frame();
		// A jump from the ground clears the floor and is above height 1 within 10 frames.
		CrossPlatformInputManager.SetButtonDown("Jump");
		EngineLoop.Frames(10);
		Assert.False(Hero.GetComponent<Animator>().GetBool("Ground"));
		float height = Hero.transform.position.y;
		Assert.True(height > 1);

		// A second press in the air adds no lift: two frames later the vertical speed is below 8 ×
		// (1 − 0.2) = 6.4.
		CrossPlatformInputManager.SetButtonDown("Jump");
		EngineLoop.Frames(2);
		Assert.True(Hero.GetComponent<Rigidbody2D>().velocity.y < 8f * (1 - 0.2f));

		// 100 frames are enough to fall back to y 0 and report grounded.
		EngineLoop.Frames(100);
		Assert.Equal(0f, Hero.transform.position.y, 1);
		Assert.True(Hero.m_Grounded);
	}

	[Fact]
	public void AgainstAWallInTheAirInputIsCancelledButOnTheGroundItWalks()
	{
		Level();
		EngineLoop.Frame();
		// Air control is switched on through Scene.Set, so the airborne case below has input to
		// cancel.
		Scene.Set(Hero, "m_AirControl", true);
		// The wall's left face is at 0.9 − 0.2 = 0.7. Pushing right for 2 frames sets wallHit and
		// leaves the hero at x 0.2.
		Scene.Box("Wall", new Vector3(0.9f, 2), new Vector2(0.4f, 8), false).layer = Scene.Ground;
		CrossPlatformInputManager.SetAxis("Horizontal", 1);
		EngineLoop.Frames(2);
		Assert.True(Hero.wallHit);
		Assert.Equal(0.2f, Hero.transform.position.x, 2);

		// Lifted to y 3 beside the wall, the hero is airborne and its horizontal velocity is held
		// at 0 though the axis still pushes right.
		Hero.transform.position = new Vector3(0, 3);
		EngineLoop.Frames(2);
		Assert.False(Hero.m_Grounded);
		Assert.Equal(0f, Hero.GetComponent<Rigidbody2D>().velocity.x);
	}

	[Fact]
	public void HeroIgnoresInputWhileTheGameManagerForbidsMoving()
	{
		Level();
		EngineLoop.Frame();
		// With CanMove false, neither the axis nor Jump moves the hero in 20 frames.
		GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>().CanMove = false;
		CrossPlatformInputManager.SetAxis("Horizontal", 1);
		CrossPlatformInputManager.SetButtonDown("Jump");
		EngineLoop.Frames(20);
		Assert.Equal(Vector3.zero, Hero.transform.position);
	}

	[Fact]
	public void StandardCharacterWalksCrouchesFlipsAndJumpsOnlyFromTheGround()
	{
		Scene.Floor(0, 40);
		var go = new GameObject("Character");
		// The object is built inactive so the character's start-up runs only on activation, after
		// the GroundCheck child and ground mask exist.
		go.SetActive(false);
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
		go.AddComponent<Animator>();
		Scene.Child(go, "GroundCheck", new Vector3(0, -1));
		PlatformerCharacter2D character = go.AddComponent<PlatformerCharacter2D>();
		Scene.Set(character, "m_WhatIsGround", (LayerMask)(1 << Scene.Ground));
		go.SetActive(true);
		EngineLoop.Frame();

		// Half input gives velocity 5, so full speed is 10. Crouching at full left gives −3.6, a
		// 0.36 factor, and turns the character left.
		character.Move(0.5f, false, false);
		Assert.Equal(5f, go.GetComponent<Rigidbody2D>().velocity.x);
		character.Move(-1f, true, false);
		Assert.Equal(-3.6f, go.GetComponent<Rigidbody2D>().velocity.x, 3);
		Assert.False(character.m_FacingRight);

		// A jump from the ground rises above 1 in 10 frames. A second jump call while airborne
		// adds less than 0.2 in the next frame.
		character.Move(0, false, true);
		EngineLoop.Frames(10);
		float height = go.transform.position.y;
		Assert.True(height > 1);
		character.Move(0, false, true);
		EngineLoop.Frame();
		Assert.True(go.transform.position.y - height < 0.2f);
	}

	[Fact]
	public void DamageFlickersTheHeroRedAndTheBarFollowsHealth()
	{
		Level();
		EngineLoop.Frame();
		var bar = new GameObject("HealthBar").AddComponent<HealthBar>();
		bar.healthSlider = Scene.Part<Slider>("Slider");
		Color start = Hero.GetComponent<SpriteRenderer>().material.color;

		// 30 damage leaves 70 of 100, so the bar sits at 0.7 of its max. The material color
		// changes for the flicker and is back to its start color 60 frames later.
		Hero.TakeDamage(30, null);
		EngineLoop.Frames(3);
		Assert.Equal(70, Hero.Health);
		Assert.Equal(0.7f, bar.healthSlider.value / bar.healthSlider.maxValue, 3);
		Assert.NotEqual(start, Hero.GetComponent<SpriteRenderer>().material.color);
		EngineLoop.Frames(60);
		Assert.Equal(start, Hero.GetComponent<SpriteRenderer>().material.color);
	}

	[Fact]
	public void AKilledHeroRespawnsAtItsLastCheckpointWholeAndCollidingAgain()
	{
		Level();
		EngineLoop.Frame();
		// A small body overlapping the checkpoint from the start does not take it. Only the hero
		// arriving removes the checkpoint object.
		Scene.Box("Other", new Vector3(6, 0), new Vector2(0.2f, 0.2f), true).AddComponent<Rigidbody2D>().gravityScale = 0;
		GameObject checkpoint = Scene.Box("CheckPoint", new Vector3(6, 0), new Vector2(1, 2), true);
		checkpoint.AddComponent<CheckPoint>();
		Scene.Box("Far", new Vector3(20, 0), new Vector2(1, 2), true).AddComponent<CheckPoint>();
		EngineLoop.Frames(2);
		Assert.NotNull(GameObject.Find("CheckPoint"));

		Hero.transform.position = new Vector3(6, 0);
		EngineLoop.Frames(2);
		Assert.Null(GameObject.Find("CheckPoint"));
		// The hero walks left and turns away from the checkpoint before dying.
		CrossPlatformInputManager.SetAxis("Horizontal", -1);
		EngineLoop.Frames(5);

		// Lethal damage respawns the hero at the checkpoint's (6, 0) with 100 health, facing right
		// and colliding again. Once input stops, it settles on the floor.
		Hero.TakeDamage(100, null);
		Assert.Equal(new Vector3(6, 0, 0), Hero.transform.position);
		Assert.Equal(100, Hero.Health);
		Assert.True(Hero.m_FacingRight);
		Assert.True(Hero.GetComponent<Collider2D>().enabled);
		CrossPlatformInputManager.SetAxis("Horizontal", 0);
		EngineLoop.Frames(20);
		Assert.Equal(0f, Hero.transform.position.y, 1);
	}

	[Fact]
	public void FallingIntoThePitRespawnsTheHeroAndShowsAnInterstitial()
	{
		// Sets up the ad manager whose interstitial count is compared after the fall.
		Scene.Ads();
		Level();
		EngineLoop.Frame();
		Scene.Box("Pit", new Vector3(35, -10), new Vector2(10, 1), true).AddComponent<Restarter>();
		int shown = AdmobAd.Instance().InterstitialShown;

		// Dropped at x 35 above the pit box at y −10, with no checkpoint taken. Within 80 frames
		// the hero is back at the origin, can move, and one more interstitial has been shown.
		Hero.transform.position = new Vector3(35, 0);
		EngineLoop.Frames(80);

		Assert.Equal(0f, Hero.transform.position.x);
		Assert.Equal(0f, Hero.transform.position.y, 1);
		Assert.True(GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>().CanMove);
		Assert.Equal(shown + 1, AdmobAd.Instance().InterstitialShown);
		// No hidden reload follows, which would take the shown ad off the screen.
		Assert.False(AdmobAd.Instance().InterstitialLoaded);
	}
}
