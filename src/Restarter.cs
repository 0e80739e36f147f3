/*
 * Acts as a kill zone: when an object tagged Hero enters its 2D trigger, it stops GameManager
 * movement, has LevelManager kill the player, then shows the interstitial loaded in Start.
 */
using UnityEngine;

public class Restarter : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AdManager._instance.LoadAndHideIntestitial();
	}
	
	// Update is called once per frame
	void Update () {
	}


   
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Hero")
        {
            GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>().CanMove = false;

            GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelManager>().KillPlayer();
            AdManager._instance.ShowInterstitial();

        }
    }
}
