/*
 * Appends a fixed message to this object's GUIText one character at a time, waiting 0.3 seconds
 * between letters, from a coroutine started in Start.
 */
using UnityEngine;
using System.Collections;

public class AutoTYpe : MonoBehaviour {

    private string myString = "This is auto typing text ...";

	// Use this for initialization
	void Start () {
        StartCoroutine("AutoText");
	}
	
	IEnumerator AutoText()
    {
        foreach (char letter in myString.ToCharArray())
        {
            GetComponent<GUIText>().text += letter;
            yield return new WaitForSeconds(0.3f);
        }
    }
}
