using UnityEngine;

public class FinalEnemyBullet : MonoBehaviour {


	public GameObject DestroyEffect;
	// Use this for initialization
	void Start () {
		// Removes the bullet after 2 s if it hits nothing.
		Destroy (gameObject, 2f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag == "Hero") { //if it hits player
			if (other.GetComponent<PlatformerCharacter> () != null) {
				other.GetComponent<PlatformerCharacter> ().TakeDamage (10, gameObject);
			}

			// A hit on the hero costs 10 health.
			Destroy (gameObject, .01f);
		}
		else {

			// Other triggers remove the bullet only when a DestroyEffect is assigned.
			if (DestroyEffect != null) { //destroy animation
				GameObject effect = Instantiate (DestroyEffect, transform.position, transform.rotation); 
				effect.transform.localScale = transform.localScale;
				Destroy (gameObject);

			}
		}

		}

}
