/*
 * Spins the object on each physics step about a point offset by Pivot in its local frame. Only Y
 * is on by default.
 */
using UnityEngine;

public class RotateScript1 : MonoBehaviour {
    public Vector3 Pivot;
	// Use this for initialization
	void Start () {
        // Times 5 in FixedUpdate, this rate gives 150 to 200 degrees per second.
        spinRate = Random.Range(30f, 40f);
	}

    float spinRate;
    public bool RotateX, RotateY = true, RotateZ;
	// Update is called once per frame
	void FixedUpdate () {

        // The net move is the old rotated pivot offset minus the new one, so the turn happens
        // about the pivot rather than the object's origin. Z uses a fixed 45 instead of spinRate.
        transform.position += transform.rotation * Pivot;
        if (RotateX) transform.rotation *= Quaternion.AngleAxis(spinRate * Time.deltaTime * 5, Vector3.right);
        if (RotateY) transform.rotation *= Quaternion.AngleAxis(spinRate * Time.deltaTime * 5, Vector3.up);
        if (RotateZ) transform.rotation *= Quaternion.AngleAxis(45 * Time.deltaTime * 5, Vector3.forward);
        transform.position -= transform.rotation * Pivot;
       
	}
}
