using UnityEngine;

[System.Serializable]
public class PlayerPermissions : MonoBehaviour {

    /// <summary>
    /// Inspector toggles for attack types; both start enabled.
    /// </summary>
    public bool ShootEnabled = true;
    public bool MeleeEnabled = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
