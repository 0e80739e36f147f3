/*
 * Runs a boss that paces between two marker objects, turning and firing a projectile at each end,
 * and shows its health on a UI slider. Update drives the patrol through the facingRight flag. flip
 * toggles that flag along with the sprite's x scale, and Shoot reads the same flag a quarter
 * second later to aim. TakeDamage lowers health, flashes the sprite and, at 30 or below, sets
 * GameEnd, which stops further turning and schedules the end of the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FinalEnemy : MonoBehaviour, CanTakeDamage {

	public int CurrentHealth;
	public GameObject Projectile;
	public GameObject GunPoint;
	public GameObject LeftPos;
	public GameObject RightPos;
	public float MoveSpeed;
	public float BulletSpeed;
	public float FireRate;
	public Slider HealthSlider;
	private Text LevelEndText;

	private bool facingRight;
	private bool GameEnd;

	private Animator anim;
	// Use this for initialization
	void Start () {
		
		// Both lookups need objects with these exact names in the scene; if either is missing, the
		// chained GetComponent call fails.
		LevelEndText = GameObject.Find ("LevelEndText").GetComponent<Text> ();
		LevelEndText.enabled = false;

		facingRight = true;
		anim = GetComponent<Animator> ();

		HealthSlider = GameObject.Find ("EnemyHealthSlider").GetComponent<Slider> ();
		HealthSlider.maxValue = 100;
		HealthSlider.value = CurrentHealth;
		GameEnd = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (facingRight) {
			
			// MoveTowards never overshoots RightPos, so x eventually equals it and the else branch
			// runs.
			if (transform.position.x < RightPos.transform.position.x) {
				transform.position = Vector3.MoveTowards (transform.position, RightPos.transform.position, Time.deltaTime * MoveSpeed);
				anim.SetFloat ("Speed", MoveSpeed);
			} else {
				if (!GameEnd) {
					// flip switches direction first, so the next frame walks back; without it this
					// branch would repeat every frame.
					flip ();
					anim.SetTrigger ("launcherAttack");
					Invoke ("Shoot", 0.25f);
				} else {
					anim.SetFloat ("Speed", 0);
				}

			}
		} else {
			if (transform.position.x > LeftPos.transform.position.x) {
				transform.position = Vector3.MoveTowards (transform.position, LeftPos.transform.position, Time.deltaTime * MoveSpeed);
				anim.SetFloat ("Speed", MoveSpeed);
			} else {
				if (!GameEnd) {
					flip ();
					anim.SetTrigger ("launcherAttack");
					Invoke ("Shoot", 0.25f);
				} else {
					anim.SetFloat ("Speed", 0);
				}
			}
		}
	}

	void flip()
	{
		facingRight = !facingRight;

		Vector3 Scale = transform.localScale;
		Scale.x *= -1;

		transform.localScale = Scale;

	}

	void Shoot()
	{
		GameObject bullet = Instantiate (Projectile, GunPoint.transform.position, GunPoint.transform.rotation); 
		if (facingRight) {
			bullet.GetComponent<Rigidbody2D> ().AddForce (transform.right * BulletSpeed);
		} else {
			bullet.GetComponent<Rigidbody2D> ().AddForce (transform.right * -BulletSpeed);
		}
	}
		

	public void TakeDamage (int damage, GameObject instigator)
	{
		CurrentHealth -= damage;
		HealthSlider.value = CurrentHealth;

		// The fight ends at 30, not 0. For example, 100 health hit for 75 leaves 25, which
		// disables the collider and physics, shows the cage and fades the GUI, with text at 3 s
		// and the scene load at 5 s.
		if (CurrentHealth <= 30) {
			GetComponent<Collider2D> ().enabled = false; 
			GetComponent<Rigidbody2D>().isKinematic = true;
			if (GameObject.Find ("Controls")) {
				GameObject.Find ("Controls").SetActive (false);
			}
			GameEnd = true;
			GameObject.Find ("Cage").GetComponent<SpriteRenderer> ().enabled = true;

			GameObject.FindGameObjectWithTag("GUI").GetComponent<GUIManager>().FaderOn(true,2f);
			Invoke ("EnableText", 3f);
			Invoke ("LoadNextLevel", 5f);
		}
		Color initialColor = GetComponent<Renderer> ().material.color;
		Color flickerColor = new Color32 (255, 20, 20, 255);
		StartCoroutine (Flicker (initialColor, flickerColor, 0.02f));

	}

	/// <summary>
	/// Alternates the colours ten times, each shown for flickerSpeed; at 0.02 that is about 0.4 s
	/// in all.
	/// </summary>
	IEnumerator Flicker (Color initialColor, Color flickerColor, float flickerSpeed)
	{
		for (int i = 0; i < 10; i++) {
			GetComponent<Renderer> ().material.color = initialColor;
			yield return new WaitForSeconds (flickerSpeed);
			GetComponent<Renderer> ().material.color = flickerColor;
			yield return new WaitForSeconds (flickerSpeed);
		}
		GetComponent<Renderer> ().material.color = initialColor;
	}
		

		

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Hero") 
		{
			PlatformerCharacter PC = other.GetComponent<PlatformerCharacter> ();
			if (PC == null)
				return;
			
			PC.TakeDamage (5, gameObject);
		}

	}


	void EnableText()
	{
		LevelEndText.enabled = true;
	}


	void LoadNextLevel()
	{
		Application.LoadLevel ("LevelSelection");
	}


}
