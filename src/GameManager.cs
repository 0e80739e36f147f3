using UnityEngine;

/// <summary>
/// Holds the level's points and ammunition, pauses the game and records the level end.
/// </summary>
public class GameManager : MonoBehaviour
{
	public int Points;
	public int Bullets;
	public int Bombs;
	public bool CanMove = true;

	public void AddPoints(int pointsToAdd)
	{
		Points += pointsToAdd;
		GameObject.FindGameObjectWithTag("GUI").GetComponent<GUIManager>().RefreshPoints();
	}

	public void Pause()
	{
		Time.timeScale = 0f;
	}

	public void Resume()
	{
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Stops the hero, saves the highest level completed (levels are named by their number) and
	/// opens the next panel.
	/// </summary>
	public void OnLevelEnd()
	{
		CanMove = false;

		int level;
		if (int.TryParse(Application.loadedLevelName, out level) && level > PlayerPrefs.GetInt("CompletedLevel"))
		{
			PlayerPrefs.SetInt("CompletedLevel", level);
		}

		GameObject.FindGameObjectWithTag("GUI").GetComponent<GUIManager>().NextMenu();
	}
}
