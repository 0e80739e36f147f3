/*
 * Lays out level buttons on a horizontally scrolling panel, spaced half a screen apart, and loads
 * the scene named after the button that was clicked.
 */
using UnityEngine;  
using System.Collections;
using System.Collections.Generic;  
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
	public RectTransform ScrollPanel;
	public List<Button> LevelButtons = new List<Button>();
	public Scrollbar scrollbar;
	private float initialPosX = 0f;

	void Start ()
	{
		// Width is half a screen per button plus one: 4 buttons on an 800 px screen give 400 × 5 =
		// 2000 px. Screen.width / 2 is integer division.
		ScrollPanel.SetSizeWithCurrentAnchors (RectTransform.Axis.Horizontal, Screen.width / 2 * (LevelButtons.Count + 1));
		ScrollPanel.anchoredPosition3D = new Vector2(ScrollPanel.rect.width / 2 - Screen.width / 2, ScrollPanel.anchoredPosition3D.y);
		foreach(Button button in LevelButtons)
		{
			button.transform.SetParent (ScrollPanel.transform);
		}
		// CompletedLevel reads as 0 when unset; it also sets the scrollbar, so 2 completed out of
		// 4 buttons gives 2 / 5 = 0.4.
		StartFromLevel(PlayerPrefs.GetInt ("CompletedLevel"));
		scrollbar.value = PlayerPrefs.GetInt ("CompletedLevel") / (LevelButtons.Count +1.0f);

	}

	void Update()
	{
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
	}

	private void StartFromLevel(int LevelNumber)
	{
		initialPosX = 0f;
		// Offsets grow as 0, half a screen, a full screen and so on, each tweened over one second.
		foreach(Button button in LevelButtons)
		{
			LeanTween.move (button.GetComponent<RectTransform>(), new Vector2(button.GetComponent<RectTransform>().anchoredPosition3D.x + initialPosX, button.GetComponent<RectTransform>().anchoredPosition3D.y), 1f).setEase (LeanTweenType.easeInOutExpo);
			initialPosX += Screen.width / 2;
		}
	}

	public void OnLevelClick(Button button)
	{
		LeanTween.scale (button.gameObject, new Vector3 (1.1f, 1.1f, 1.1f), .5f).setLoopPingPong();
		// The button's GameObject name is used as the scene name; the pulse plays during the
		// one-second wait before loading.
		StartCoroutine (LoadThisLevel (button.gameObject.name));
	}

	IEnumerator LoadThisLevel(string levelName)
	{
		yield return new WaitForSeconds (1f);
		Application.LoadLevel (levelName);
	}
}
