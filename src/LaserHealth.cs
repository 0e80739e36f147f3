/*
 * A damageable object that loses health only from instigators tagged Launcher; at zero it spawns
 * an effect, awards points and deactivates itself.
 */
using UnityEngine;

public class LaserHealth : MonoBehaviour, CanTakeDamage  {

	public int CurrentHealth;
	public int PointsWhenDestroyed;
	public GameObject DestroyEffect;


	public void TakeDamage (int damage, GameObject instigator) 
	{
		// Hits from any other instigator are ignored entirely.
		if (instigator.gameObject.tag == "Launcher") {

			CurrentHealth -= damage;
			if (CurrentHealth <= 0) {
				DestroyObject ();
				return;
			}
		}
	}
	  
	private void DestroyObject()
	{
		if (DestroyEffect != null) { //destroy animation
			GameObject effect = Instantiate (DestroyEffect, transform.position, transform.rotation); 
			effect.transform.localScale = transform.localScale;
		}
	 
	 
		// A value of zero skips the Manager lookup.
		if (PointsWhenDestroyed != 0) {
			GameObject.FindGameObjectWithTag ("Manager").GetComponent<GameManager> ().AddPoints (PointsWhenDestroyed);
		}

		gameObject.SetActive(false); 
	}
}
