using UnityEngine;

/// <summary>
/// The first instance stays across level loads; any later one destroys itself.
/// </summary>
public class PersistentSingleton<T> : MonoBehaviour where T : Component
{
	protected static T _instance;

	public static T Instance
	{
		get { return _instance; }
	}

	protected virtual void Awake()
	{
		if (_instance == null)
		{
			_instance = this as T;
			DontDestroyOnLoad(transform.gameObject);
		}
		else if (this != _instance)
		{
			Destroy(gameObject);
		}
	}
}
