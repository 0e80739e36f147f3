/*
 * Bounces this object vertically in local space between minLimit and maxLimit.
 */
using UnityEngine;

public class MovementScript : MonoBehaviour
{
	public float speed;

	public float minLimit;
	public float maxLimit;
	public bool moveUp;
	public float halfWidth;



	// Use this for initialization
	void Start ()
	{


	}

	// Update is called once per frame
	void Update ()
	{
		// While moveUp is set, the object moves by -speed and descends; each flag flips only past
		// a limit, so the object can overshoot by up to one frame's step.
		if (transform.localPosition.y <= minLimit) {
			moveUp = false;
		}

		if (transform.localPosition.y > maxLimit) {
			moveUp = true;
		}

		if (transform.localPosition.y > minLimit && moveUp)
		{
			transform.Translate(Vector3.up * -speed * Time.deltaTime);
		}
		else if(transform.localPosition.y <= maxLimit && !moveUp)
		{
			transform.Translate(Vector3.up * speed * Time.deltaTime);
		}
	}

}
