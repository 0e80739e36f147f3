/*
 * Finishes the level when the hero touches this trigger.
 */
using UnityEngine;

public class LevelEnd : MonoBehaviour {

        // Use this for initialization
        void Start () {
		// The interstitial is loaded at Start so it is ready to show on contact.
		AdManager._instance.LoadAndHideIntestitial();
        }

        // Update is called once per frame
        void Update () {
        }

        void OnTriggerEnter2D (Collider2D other) {
                if (other.gameObject.tag == "Hero") {
			// Both lookups expect the GameManager and the LevelManager on the object tagged
			// Manager.
			GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>().OnLevelEnd();
			AdManager._instance.ShowInterstitial();
			GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelManager>().EnableFade();
                }
        }
}
