using UnityEngine;

public class MovementScript1 : MonoBehaviour
{
	public float speed;

	public float minLimit;
	public float maxLimit;
	public bool moveLeft;
	public float halfWidth;



	// Use this for initialization
	void Start ()
	{


	}

	// Update is called once per frame
	void Update ()
	{
		// moveLeft true moves toward negative local x; the object turns at minLimit and maxLimit.
		if (transform.localPosition.x <= minLimit) {
			moveLeft = false;
		}

		if (transform.localPosition.x > maxLimit) {
			moveLeft = true;
		}

		if (transform.localPosition.x > minLimit && moveLeft)
		{
			transform.Translate(Vector3.right * -speed * Time.deltaTime);
		}
		else if(transform.localPosition.x <= maxLimit && !moveLeft)
		{
			transform.Translate(Vector3.right * speed * Time.deltaTime);
		}
	}

	public void OnCollisionEnter2D(Collision2D other)

	{
		if (other.gameObject.tag == "Hero") {
			// The hero is parented so it rides the platform.
			other.transform.parent = this.transform;
		}

	}
	public void OnCollisionExit2D(Collision2D other)

	{
		// A colliding object that leaves is unparented, hero or not, while this platform is its
		// parent; one that another platform carries by now stays on that one.
		if (other.transform.parent == this.transform)
			other.transform.parent = null;
	}
}
