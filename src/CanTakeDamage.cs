using UnityEngine;

/// <summary>
/// Anything the hero's attacks can hurt.
/// </summary>
public interface CanTakeDamage
{
	void TakeDamage(int damage, GameObject instigator);
}
