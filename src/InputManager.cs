using UnityEngine;


/// <summary>
/// Holds only the InDialogueZone flag; the empty Start and Update add no behaviour.
/// </summary>
public class InputManager : PersistentSingleton<InputManager> {

	public bool InDialogueZone;



		// Use this for initialization
		void Start () {
		
		}

		// Update is called once per frame
		void Update () {
		
		}
}
