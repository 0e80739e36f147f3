/*
 * When the hero enters, this object's animator starts moving and carries the hero along as a
 * child.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Level5Manager : MonoBehaviour {

		public void OnTriggerEnter2D(Collider2D other)
		{

			if (other.gameObject.tag == "Hero")
			{
			GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>().CanMove = false;

				GetComponent<Animator>().SetBool("CanMove", true);
			// Parenting, a disabled collider and a kinematic body keep the hero riding without
			// physics; zeroing the axis stops leftover input.
			other.transform.parent = this.gameObject.transform;
			CrossPlatformInputManager.SetAxis("Horizontal", 0.0f);
			other.gameObject.GetComponent<Collider2D> ().enabled = false; 
			other.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
			}

		}

}
