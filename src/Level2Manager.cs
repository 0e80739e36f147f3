/*
 * When the hero enters this trigger, it mirrors itself horizontally once and sets a movement flag
 * on the lift's animator.
 */
using UnityEngine;

public class Level2Manager : MonoBehaviour {

	public GameObject liftItem;
	private bool flip;
	// Use this for initialization
	void Start () {
		flip = false;
	}


	public void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Hero") {
			if (!flip) {
				transform.localScale = new Vector2 (-transform.localScale.x, transform.localScale.y);
				flip = true; 
			}
			// A Lift tag on this object sets CanMove1; any other tag sets CanMove.
			if (gameObject.tag == "Lift") {
				liftItem.GetComponent<Animator> ().SetBool ("CanMove1", true);
			} else {
				liftItem.GetComponent<Animator> ().SetBool ("CanMove", true);
			}



		}
	}
}
