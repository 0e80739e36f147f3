using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Feeds the on-screen input to the hero. Inside a button handled dialogue zone the jump button
/// (the A key) plays the dialogue instead of jumping.
/// </summary>
public class Platformer2DUserControl : MonoBehaviour
{
	private PlatformerCharacter m_Character;
	private PlayerStates m_States;
	private bool m_Jump;

	private void Awake()
	{
		m_Character = GetComponent<PlatformerCharacter>();
		m_States = GetComponent<PlayerStates>();
	}

	private void Update()
	{
		if (!m_Jump && CrossPlatformInputManager.GetButtonDown("Jump"))
		{
			if (m_States.InDialogueZone && m_States.CurrentDialogueZone != null)
				m_States.CurrentDialogueZone.StartDialogue();
			else
				m_Jump = true;
		}
	}

	private void FixedUpdate()
	{
		// Read the inputs and pass them to the character.
		float h = CrossPlatformInputManager.GetAxis("Horizontal");
		m_Character.Move(h, false, m_Jump);
		m_Jump = false;
	}
}
