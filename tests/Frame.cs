using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The engine state is static: each test starts from an empty scene and empty prefs.</summary>
public abstract class Frame
{
	protected GameManager GM;
	protected GUIManager Gui;
	protected PlatformerCharacter Hero;

	protected Frame()
	{
		EngineLoop.Reset();
		PlayerPrefs.DeleteAll();
	}

	/// <summary>The manager, the GUI and the hero at the origin on a floor from -30 to 30.</summary>
	protected void Level(int bullets = 0, int bombs = 0)
	{
		GM = Scene.Manager(bullets, bombs);
		Gui = Scene.Gui();
		Hero = Scene.Hero(Vector3.zero);
		Scene.Floor(0, 60);
	}
}
