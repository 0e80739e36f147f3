/*
 * Unlocks level entries from saved progress. Start collects ten child CanvasGroups and makes
 * interactable those whose index is at most the stored CompletedLevel value. It then moves the
 * scrollbar in proportion to that value.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class CheckLevel : MonoBehaviour {

    public Scrollbar scrollbar;
    public List<CanvasGroup> Levels = new List<CanvasGroup>();
	// Use this for initialization
	void Start () {
	
        Levels.Add(transform.GetChild(0).GetComponent<CanvasGroup>());
        Levels.Add(transform.GetChild(1).GetComponent<CanvasGroup>());
        Levels.Add(transform.GetChild(2).GetComponent<CanvasGroup>());
        Levels.Add(transform.GetChild(3).GetComponent<CanvasGroup>());
        Levels.Add(transform.GetChild(4).GetComponent<CanvasGroup>());
        Levels.Add(transform.GetChild(5).GetComponent<CanvasGroup>());
        Levels.Add(transform.GetChild(6).GetComponent<CanvasGroup>());
        Levels.Add(transform.GetChild(7).GetComponent<CanvasGroup>());
        Levels.Add(transform.GetChild(8).GetComponent<CanvasGroup>());
        Levels.Add(transform.GetChild(9).GetComponent<CanvasGroup>());

        // GetInt returns 0 when the key is absent, so on a fresh save only index 0 is unlocked.
        int i = PlayerPrefs.GetInt("CompletedLevel");

        for (int j = 0; j < Levels.Count; j++)
        {
            if(j <=i)
            {
                Levels[j].interactable = true;
            }else
            {
                Levels[j].interactable = false;
            }
        }

        // The scrollbar value is progress over the level count: with CompletedLevel 3 and ten
        // levels, the value is 0.3.
        scrollbar.value = (float) i/ Levels.Count;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
