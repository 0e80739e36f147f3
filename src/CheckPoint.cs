using UnityEngine;

public class CheckPoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only the Hero registers this position. Destroying the object means it fires once.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag != "Hero")
            return;

        GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelManager>().AddCheckPoint(transform.position);

        Destroy(gameObject);

    }
}
