using UnityEngine;
using UnityEngine.UI;

public class StartTutorial : MonoBehaviour {
	/// <summary>
	/// Hint images assigned in the inspector.
	/// </summary>
	public Image[] images;
void Start () {
}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
}
