/*
 * Swings two objects in and out horizontally at the height this object has at Start.
 */
using UnityEngine;

public class Move : MonoBehaviour {

	public Vector3 posl1;
	public Vector3 posl2;

	public Vector3 posr1;
	public Vector3 posr2;

	public float speed;

	public GameObject right;
	public GameObject left;

	// Use this for initialization
	void Start () 

	
	{
		posl1 = new Vector3 (-26, transform.position.y, 0);
		posl2 = new Vector3 (-9, transform.position.y, 0);
		posr1 = new Vector3 (26, transform.position.y, 0);
		posr2 = new Vector3 (9, transform.position.y, 0);
	}
	
	// Update is called once per frame
	void Update () {
		// Mapping the sine from -1..1 onto 0..1 eases both objects between their fixed x
		// endpoints, mirrored at -26 to -9 and 26 to 9.
		left.gameObject.transform.position = Vector3.Lerp(posl1, posl2, (Mathf.Sin(speed * Time.time) + 1.0f) / 2.0f);
		right.gameObject.transform.position = Vector3.Lerp(posr1, posr2, (Mathf.Sin(speed * Time.time) + 1.0f) / 2.0f);
	}
}
