/*
 * Shows the images object while any 2D collider is inside this trigger and hides it on exit, with
 * no tag check.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {
	public GameObject images;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		images.gameObject.SetActive(true);
	}

	void OnTriggerExit2D(Collider2D other)
	{
		images.gameObject.SetActive(false);
	}

}
