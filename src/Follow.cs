/*
 * Eases this object toward a target every physics step, faster the farther away it is.
 */
using UnityEngine;

public class Follow : MonoBehaviour {

	public float interpVelocity;
	public float minDistance;
	public float followDistance;
	public GameObject target;
	public Vector3 offset;
	Vector3 targetPos;

	void Start()
	{
		targetPos = transform.position;
	}


	void FixedUpdate () {

		if (target) {

			Vector3 posNoZ = transform.position;
			posNoZ.z = target.transform.position.z;

			Vector3 targetDirection = (target.transform.position - posNoZ);

			// Speed is five times the distance, so a target 2 units away gives 10 units per second
			// before the 0.25 Lerp damps the step.
			interpVelocity = targetDirection.magnitude * 5f;

			targetPos = transform.position + (targetDirection.normalized * interpVelocity * Time.deltaTime); 
			
			transform.position = Vector3.Lerp (transform.position, targetPos + offset, 0.25f);

		}

	}



}
