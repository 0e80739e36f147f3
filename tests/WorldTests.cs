/*
 * Covers cameras, moving and rotating props, level triggers, dialogue zones, tutorial hints and
 * the InputManager singleton. Objects are placed around the hero from Level, or around a bare
 * tagged object in the camera test, and EngineLoop is stepped. Box looks up the spawned
 * "DialogueBox(Clone)" on each call and returns null once it is gone, so every assert sees the
 * current box.
 */
using UnityEngine;
using UnityStandardAssets._2D;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class WorldTests : Frame
{
	[Fact]
	public void CamerasFollowPastTheirMarginsAndStayInsideTheirLimits()
	{
		// A bare object tagged Hero at (5, 20), outside every camera's limits.
		var hero = new GameObject("Hero") { tag = "Hero" };
		hero.transform.position = new Vector3(5, 20);
		CameraFollow follow = new GameObject("Follow").AddComponent<CameraFollow>();
		follow.maxXAndY = new Vector2(3, 3);
		follow.minXAndY = new Vector2(-3, -3);
		var bounded = new GameObject("Bounded");
		// Kept inactive while Player, Margin, Smoothing and Bounds are set, so its start-up sees
		// them.
		bounded.SetActive(false);
		bounded.AddComponent<Camera>();
		CameraWithBounds bounds = bounded.AddComponent<CameraWithBounds>();
		bounds.Player = hero.transform;
		bounds.Margin = new Vector2(1, 1);
		bounds.Smoothing = new Vector2(5, 5);
		// A 40×20 box centred on the origin, so x runs from −20 to 20 and y from −10 to 10.
		bounds.Bounds = Scene.Box("Level", Vector3.zero, new Vector2(40, 20), true).GetComponent<BoxCollider2D>();
		bounded.SetActive(true);
		Follow closer = new GameObject("Closer").AddComponent<Follow>();
		closer.target = hero;

		EngineLoop.Frame();
		// After one frame CameraFollow has moved 0.8 toward x 5; after 200 it rests on its (3, 3)
		// limit.
		Assert.Equal(0.8f, follow.transform.position.x, 3);
		EngineLoop.Frames(200);
		Assert.Equal(new Vector3(3, 3), follow.transform.position);
		// The bounded camera trails the hero to within its margin of 1, between 4 and 4.2. In y it
		// stops at the top edge minus its half height, 10 − 5 = 5. Follow ends within 0.5 of the
		// hero.
		Assert.InRange(bounds.transform.position.x, 4f, 4.2f);
		Assert.Equal(5f, bounds.transform.position.y);
		Assert.True((closer.transform.position - hero.transform.position).magnitude < 0.5f);

		// At x −40 the bounded camera stops at the left edge plus its half width, −20 + 5 × 1024 /
		// 768 ≈ −13.33.
		hero.transform.position = new Vector3(-40, 0);
		EngineLoop.Frames(300);
		Assert.Equal(-20 + 5 * 1024 / 768f, bounds.transform.position.x, 3);
	}

	[Fact]
	public void PropsMoveBetweenTheirLimitsAndAPlatformCarriesTheHero()
	{
		Level();
		// The lift moves between −1 and 1 at speed 5, and the Ground-layer platform slides from 39
		// to 50 at speed 1 under the hero at x 40. The swing gets two ends, and the spinner a
		// pivot at (1, 0) turning about z.
		MovementScript lift = new GameObject("Lift").AddComponent<MovementScript>();
		lift.speed = 5;
		lift.minLimit = -1;
		lift.maxLimit = 1;
		GameObject platform = Scene.Box("Platform", new Vector3(40, -1.25f), new Vector2(4, 0.5f), false);
		platform.layer = Scene.Ground;
		MovementScript1 slider = platform.AddComponent<MovementScript1>();
		slider.speed = 1;
		slider.minLimit = 39;
		slider.maxLimit = 50;
		Move swing = new GameObject("Swing").AddComponent<Move>();
		swing.speed = 1;
		swing.left = new GameObject("Left");
		swing.right = new GameObject("Right");
		RotateScript1 spinner = new GameObject("Spinner").AddComponent<RotateScript1>();
		spinner.Pivot = new Vector3(1, 0);
		spinner.RotateY = false;
		spinner.RotateZ = true;
		Hero.transform.position = new Vector3(40, 0.1f);

		// After 20 frames the spinner is at (1, −1), and the swing's ends mirror each other about
		// x 0, with the left end between −26 and −9. The lift is rising, and the hero standing on
		// the platform has become its child.
		EngineLoop.Frames(20);
		Assert.Equal(1f, spinner.transform.position.x, 3);
		Assert.Equal(-1f, spinner.transform.position.y, 3);
		Assert.Equal(-swing.left.transform.position.x, swing.right.transform.position.x, 3);
		Assert.InRange(swing.left.transform.position.x, -26, -9);
		Assert.True(lift.moveUp);
		Assert.Same(platform.transform, Hero.transform.parent);
		float x = Hero.transform.position.x;
		// 20 frames at speed 1 carry the hero 0.4 along with the platform, 0.02 per frame per unit
		// of speed.
		EngineLoop.Frames(20);
		Assert.Equal(x + 0.4f, Hero.transform.position.x, 3);
		Assert.InRange(lift.transform.position.y, -1.1f, 1.1f);

		// Jumping off the platform unparents the hero.
		CrossPlatformInputManager.SetButtonDown("Jump");
		EngineLoop.Frames(10);
		Assert.Null(Hero.transform.parent);
	}

	[Fact]
	public void LevelTriggersDriveTheLiftAndCarryTheHero()
	{
		Level();
		var lift = new GameObject("Lift").AddComponent<Animator>();
		// Two Level2Manager triggers at the origin share one lift animator, the second tagged
		// Lift. With the hero inside both from the start, the first frame sets CanMove and
		// CanMove1 and flips the first trigger to x scale −1. Leaving and re-entering keeps it at
		// −1.
		GameObject flipper = Scene.Box("Flipper", new Vector3(0, 0), new Vector2(1, 1), true);
		flipper.AddComponent<Level2Manager>().liftItem = lift.gameObject;
		GameObject upper = Scene.Box("Upper", new Vector3(0, 0), new Vector2(1, 1), true);
		upper.tag = "Lift";
		upper.AddComponent<Level2Manager>().liftItem = lift.gameObject;
		EngineLoop.Frame();
		Assert.True(lift.GetBool("CanMove") && lift.GetBool("CanMove1"));
		Assert.Equal(-1f, flipper.transform.localScale.x);
		Hero.transform.position = new Vector3(5, 0);
		EngineLoop.Frame();
		Hero.transform.position = Vector3.zero;
		EngineLoop.Frame();
		Assert.Equal(-1f, flipper.transform.localScale.x);

		// Walking right into the Level5Manager ride at x 8 within 40 frames starts its animator
		// and stops the hero's control and input. It also parents the hero to the ride and turns
		// off the hero's collider and physics response.
		GameObject ride = Scene.Box("Ride", new Vector3(8, 0), new Vector2(1, 1), true);
		ride.AddComponent<Animator>();
		ride.AddComponent<Level5Manager>();
		CrossPlatformInputManager.SetAxis("Horizontal", 1);
		EngineLoop.Frames(40);
		Assert.False(GM.CanMove);
		Assert.True(ride.GetComponent<Animator>().GetBool("CanMove"));
		Assert.Same(ride.transform, Hero.transform.parent);
		Assert.Equal(0f, CrossPlatformInputManager.GetAxis("Horizontal"));
		Assert.False(Hero.GetComponent<Collider2D>().enabled);
		Assert.True(Hero.GetComponent<Rigidbody2D>().isKinematic);
	}

	/// <summary>
	/// Builds a 2×2 dialogue zone at the origin, where the hero already stands, with one-second
	/// messages and a translucent red panel. It runs one frame so the zone reacts to the hero.
	/// </summary>
	DialogueZone Zone(bool buttonHandled, params string[] lines)
	{
		Level();
		DialogueZone zone = Scene.Box("Zone", Vector3.zero, new Vector2(2, 2), true).AddComponent<DialogueZone>();
		zone.Dialogue = lines;
		zone.ButtonHandled = buttonHandled;
		zone.MessageDuration = 1;
		zone.TextBackgroundColor = new Color(1, 0, 0, 0.6f);
		EngineLoop.Frame();
		return zone;
	}

	/// <summary>
	/// Unity's overloaded bool makes a destroyed or missing object false, so this returns null
	/// after the box is gone.
	/// </summary>
	static DialogueBox Box()
	{
		GameObject box = GameObject.Find("DialogueBox(Clone)");
		return box ? box.GetComponent<DialogueBox>() : null;
	}

	[Fact]
	public void AnAutoZoneShowsItsLinesInTurnClosesAndWorksAgainLater()
	{
		Zone(false, "Hello", "Bye");
		Assert.Equal("Hello", Box().DialogueText.text);
		Assert.Equal(new Color(1, 0, 0, 0.6f), Box().TextPanel.color);
		// The box sits at (0, 1), the top edge of the 2-unit zone centred at 0.
		Assert.Equal(new Vector3(0, 1), Box().transform.position);
		// After 65 frames the box shows "Bye", and 15 later the panel is back at its 0.6 alpha.
		// Another 45 frames close the box. With the hero still inside, the zone replays from
		// "Hello" within 100 frames.
		EngineLoop.Frames(65);
		Assert.Equal("Bye", Box().DialogueText.text);
		EngineLoop.Frames(15);
		Assert.Equal(0.6f, Box().TextPanel.color.a, 3);
		EngineLoop.Frames(45);
		Assert.Null(Box());
		EngineLoop.Frames(100);
		Assert.Equal("Hello", Box().DialogueText.text);
	}

	[Fact]
	public void AnEmptyZoneUsableOnceClosesAtOnceAndSwitchesOff()
	{
		Level();
		DialogueZone zone = Scene.Box("Zone", Vector3.zero, new Vector2(2, 2), true).AddComponent<DialogueZone>();
		// With no lines and single use, no box appears and the zone switches itself off on the
		// first frame.
		zone.Dialogue = new string[0];
		zone.ButtonHandled = false;
		zone.ActivableMoreThanOnce = false;
		EngineLoop.Frame();
		Assert.Null(Box());
		Assert.False(zone.gameObject.activeSelf);
	}

	[Fact]
	public void InAButtonZoneTheJumpButtonPlaysTheLinesInsteadOfJumping()
	{
		DialogueZone zone = Zone(true, "A", "B");
		PlayerStates states = Hero.GetComponent<PlayerStates>();
		// In a button zone the hero is registered as inside it, but no box opens until Jump.
		Assert.True(states.InDialogueZone);
		Assert.Same(zone, states.CurrentDialogueZone);
		Assert.Null(Box());

		// Each Jump press shows the next line instead of jumping, and y stays 0. The press after
		// the last line closes the box and clears the hero's zone state.
		CrossPlatformInputManager.SetButtonDown("Jump");
		EngineLoop.Frames(15);
		Assert.Equal("A", Box().DialogueText.text);
		Assert.Equal(0f, Hero.transform.position.y, 2);
		CrossPlatformInputManager.SetButtonDown("Jump");
		EngineLoop.Frames(15);
		Assert.Equal("B", Box().DialogueText.text);
		CrossPlatformInputManager.SetButtonDown("Jump");
		EngineLoop.Frames(15);
		Assert.Null(Box());
		Assert.False(states.InDialogueZone);
		Assert.Null(states.CurrentDialogueZone);

		// Still standing inside, the hero is registered in the zone again within 100 frames;
		// moving to x 10 leaves it.
		EngineLoop.Frames(100);
		Assert.True(states.InDialogueZone);
		Hero.transform.position = new Vector3(10, 0);
		EngineLoop.Frame();
		Assert.False(states.InDialogueZone);
	}

	[Fact]
	public void TutorialHintsShowWhileSomethingIsInside()
	{
		Level();
		Tutorial tutorial = Scene.Box("Hint", new Vector3(5, 0), new Vector2(1, 2), true).AddComponent<Tutorial>();
		tutorial.images = new GameObject("Images");
		tutorial.images.SetActive(false);
		// The hint's images show while the hero is inside the trigger and hide once it leaves.
		Hero.transform.position = new Vector3(5, 0);
		EngineLoop.Frame();
		Assert.True(tutorial.images.activeSelf);
		Hero.transform.position = Vector3.zero;
		EngineLoop.Frame();
		Assert.False(tutorial.images.activeSelf);
	}

	[Fact]
	public void TheFirstInputManagerStaysAcrossLoadsAndASecondOneGoes()
	{
		InputManager first = new GameObject("Input").AddComponent<InputManager>();
		// The first InputManager becomes Instance. After a level load it still exists, the second
		// has been destroyed and Instance is unchanged.
		Assert.Same(first, InputManager.Instance);
		InputManager second = new GameObject("Input2").AddComponent<InputManager>();
		Application.LoadLevel("2");
		EngineLoop.Frame();
		Assert.True(first);
		Assert.False(second);
		Assert.Same(first, InputManager.Instance);
	}
}
