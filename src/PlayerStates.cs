/*
 * Holds one player's flags for movement, combat, ladder climbing, death and dialogue as settable
 * properties, plus a reference to the current dialogue zone. Initialize sets the starting values
 * of most of them.
 */
using UnityEngine;

[System.Serializable]
public class PlayerStates : MonoBehaviour
{
	public DialogueZone CurrentDialogueZone;
	public bool CanJump { get; set; }

	public bool CanShoot { get; set; }

	public bool CanMelee { get; set; }
	
	public bool CanMoveFreely { get; set; }

	public bool Running { get; set; }

	public bool WallSliding { get; set; }

	public bool Firing { get; set; }

    public bool FiringStop { get; set; }

	public bool MeleeAttacking { get; set; }

	public float LadderClimbingSpeed { get; set; }

	public bool FiringRightDirection { get; set; }

    public bool IsDead { get; set; }

	public bool InDialogueZone { get; set; }
	
	/// <summary>
	/// Until this runs, every bool property is false and the speed is 0, the C# defaults. It does
	/// not touch IsDead or WallSliding, so those keep whatever value they had.
	/// </summary>
	public void Initialize()
	{
		this.CanJump = true;
		this.CanMoveFreely = true;
		this.CanShoot = true;
		this.CanMelee = true;
		this.Running = false;
		this.LadderClimbingSpeed = 0.0f;
		this.Firing = false;
        this.FiringStop = false;
		this.FiringRightDirection = true;
		this.MeleeAttacking = false;
		this.InDialogueZone = false;
		this.CurrentDialogueZone = null;
	}
}
