using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class HeroTests : Frame
{
	[Fact]
	public void HeroWalksRightOnTheGroundWithTheAxis()
	{
		Scene.Manager(0, 0);
		Scene.Gui();
		PlatformerCharacter hero = Scene.Hero(Vector3.zero);
		Scene.Floor(0, 40);
		CrossPlatformInputManager.SetAxis("Horizontal", 1);

		EngineLoop.Frames(25);

		Assert.Equal(5f, hero.transform.position.x, 1);
		Assert.Equal(0f, hero.transform.position.y, 1);
		Assert.True(hero.m_FacingRight);
		Assert.True(hero.m_Grounded);
		Assert.Equal(1f, hero.GetComponent<Animator>().GetFloat("Speed"));
	}
}
