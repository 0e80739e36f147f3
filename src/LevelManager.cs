using UnityEngine;

/// <summary>
/// Keeps the respawn point (the hero's start, then the last checkpoint) and respawns the hero there.
/// </summary>
public class LevelManager : MonoBehaviour
{
	private PlatformerCharacter _player;
	private Transform _respawnPoint;

	void Start()
	{
		_player = GameObject.FindGameObjectWithTag("Hero").GetComponent<PlatformerCharacter>();
		_respawnPoint = new GameObject("RespawnPoint").transform;
		_respawnPoint.position = _player.transform.position;
	}

	public void AddCheckPoint(Vector3 position)
	{
		_respawnPoint.position = position;
	}

	public void KillPlayer()
	{
		_player.Kill();
		_player.RespawnAt(_respawnPoint);
	}

	public void EnableFade()
	{
		GameObject.FindGameObjectWithTag("GUI").GetComponent<GUIManager>().FaderOn(true, 1f);
	}
}
