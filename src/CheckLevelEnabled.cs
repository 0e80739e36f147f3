using UnityEngine;

public class CheckLevelEnabled : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
        // The object's name must parse as an integer, or int.Parse throws. Level n unlocks once
        // CompletedLevel reaches n.
        if(PlayerPrefs.GetInt("CompletedLevel") >= int.Parse(gameObject.name))
        {

            print("True");
            GetComponent<UnityEngine.UI.Button>().interactable = true;
        }
        else
        {
            GetComponent<UnityEngine.UI.Button>().interactable = false;
            print("false");
        }
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
