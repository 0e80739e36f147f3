using UnityEngine;

/// <summary>
/// Flies to its destination at a set speed and is removed there; meeting the hero costs it 10 health.
/// </summary>
public class PathedProjectile : MonoBehaviour
{
	private Transform _destination;
	private float _speed;

	public void Initialize(Transform destination, float speed)
	{
		_destination = destination;
		_speed = speed;
	}

	void Update()
	{
		transform.position = Vector3.MoveTowards(transform.position, _destination.position, Time.deltaTime * _speed);

		if (transform.position == _destination.position)
			Destroy(gameObject);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag != "Hero")
			return;

		PlatformerCharacter player = other.GetComponent<PlatformerCharacter>();
		if (player != null)
			player.TakeDamage(10, gameObject);

		Destroy(gameObject);
	}
}
