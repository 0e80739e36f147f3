/*
 * A fixed shooter that fires projectiles at Destination on a timer, takes damage through
 * CanTakeDamage, and hurts the hero on contact. Update counts down FireRate and spawns a
 * PathedProjectile each time the timer expires. TakeDamage lowers health and flashes the renderer
 * red. At zero health or below, it stops firing, disables the collider and awards points, and the
 * object is destroyed two seconds later.
 */
using UnityEngine;
using System.Collections;

public class EnemyGunShoot : MonoBehaviour, CanTakeDamage {
    public bool Dead;
    public int CurrentHealth;
    public int PointsWhenDestroyed;
    public LayerMask HitLayers;
    public PathedProjectile Projectile;
    public Transform Destination;
    public float Speed;
    public float FireRate;
    private float _nextShotInSeconds;

    public int DamageToGive = 10;
    
    // Use this for initialization
    void Start () {
        Dead = false;
        _nextShotInSeconds = FireRate;
    }
	
	// Update is called once per frame
	void Update () {
        if (Dead)
            return;

        // The timer is decremented inside the test. A shot fires on the first frame it reaches
        // zero or below, and any overshoot is dropped because the timer is reset to FireRate.
        if ((_nextShotInSeconds -= Time.deltaTime) > 0)
            return;
        
        _nextShotInSeconds = FireRate;
        PathedProjectile projectile = Instantiate(Projectile, transform.position, transform.rotation);
        projectile.Initialize(Destination, Speed);
    }

    public void TakeDamage(int damage, GameObject instigator)
    {
        CurrentHealth -= damage;

        if (CurrentHealth <= 0)
        {
            Dead = true;
            GetComponent<Collider2D>().enabled = false;
            Die();
        }
        Color init = GetComponent<Renderer>().material.color;
        Color hitColor = new Color32(255, 20, 20, 255);
        StartCoroutine(Flicker(init, hitColor, 0.02f));
    }

    private IEnumerator Flicker(Color initialColor, Color flickerColor, float flickerSpeed)
    {
        // Ten on/off cycles at 0.02 seconds per step last about 0.4 seconds, after which the
        // original colour is restored.
        for (int i = 0; i < 10; i++)
        {
            GetComponent<Renderer>().material.color = initialColor;
            yield return new WaitForSeconds(flickerSpeed);
            GetComponent<Renderer>().material.color = flickerColor;
            yield return new WaitForSeconds(flickerSpeed);
        }

        GetComponent<Renderer>().material.color = initialColor;
    }

    public void Die()
    {
        // A value of zero skips the manager lookup, so no points are added.
        if (PointsWhenDestroyed != 0)
        {
            GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>().AddPoints(PointsWhenDestroyed);
        }

        Destroy(gameObject, 2f);
    }

    public void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag != "Hero")
            return;

        PlatformerCharacter player = collider.GetComponent<PlatformerCharacter>();
        if (player == null)
            return;

        player.TakeDamage(DamageToGive, gameObject);
    }

    public void OnDrawGizmos()
    {
        if (Destination == null)
            return;

        Gizmos.color = Color.red;
        Gizmos.DrawLine(transform.position, Destination.position);
    }

}
