using UnityEngine;

/// <summary>
/// The hero's three attacks. The attack button shown by Controls calls Attack for the active one.
/// </summary>
public class PlayerAttack : MonoBehaviour
{
	public enum ActiveAttack { Sword, Gun, Bomb }

	public ActiveAttack activeAttack;
	public LayerMask HitLayers;
	public float SwordReach = 1.5f;
	public float ShootRange = 10f;
	public int SwordDamage = 20;
	public int GunDamage = 10;
	public int BombDamage = 30;
	// the launcher the hero carries, tagged "Launcher": the instigator of launcher hits
	public GameObject Launcher;

	private Animator _anim;
	private PlatformerCharacter _character;
	private GameManager GM;
	private GUIManager _gui;

	void Start()
	{
		_anim = GetComponent<Animator>();
		_character = GetComponent<PlatformerCharacter>();
		GM = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();
		_gui = GameObject.FindGameObjectWithTag("GUI").GetComponent<GUIManager>();
	}

	public void ChangePlayerAnim()
	{
		_anim.SetBool("Sword", activeAttack == ActiveAttack.Sword);
		_anim.SetBool("Gun", activeAttack == ActiveAttack.Gun);
		_anim.SetBool("Bomb", activeAttack == ActiveAttack.Bomb);
	}

	public void Attack()
	{
		switch (activeAttack)
		{
		case ActiveAttack.Sword:
			// hurts everything within reach in front of the hero
			Vector2 reachCentre = (Vector2)transform.position + Forward() * (SwordReach / 2);
			foreach (Collider2D hit in Physics2D.OverlapCircleAll(reachCentre, SwordReach / 2, HitLayers))
			{
				CanTakeDamage target = hit.GetComponent<CanTakeDamage>();
				if (target != null)
					target.TakeDamage(SwordDamage, gameObject);
			}
			break;

		case ActiveAttack.Gun:
			if (GM.Bullets > 0)
			{
				GM.Bullets--;
				_gui.RefreshBullets();
				Shoot(GunDamage, gameObject);
			}
			break;

		case ActiveAttack.Bomb:
			if (GM.Bombs > 0)
			{
				GM.Bombs--;
				_gui.RefreshBombs();
				Shoot(BombDamage, Launcher);
			}
			break;
		}
	}

	// hurts the first thing the shot meets in front of the hero, if it can be hurt
	private void Shoot(int damage, GameObject instigator)
	{
		RaycastHit2D hit = Physics2D.Raycast(transform.position, Forward(), ShootRange, HitLayers);
		if (hit && hit.collider.GetComponent<CanTakeDamage>() != null)
			hit.collider.GetComponent<CanTakeDamage>().TakeDamage(damage, instigator);
	}

	private Vector2 Forward()
	{
		return _character.m_FacingRight ? Vector2.right : -Vector2.right;
	}
}
