/*
 * A shooter that turns to face whatever HitLayers object is within 10 units left or right, firing
 * projectiles at Destination on a timer and playing animations. Each frame it casts both rays,
 * flips its x scale toward the side that hits, then counts down FireRate to spawn a
 * PathedProjectile and set the Shoot trigger. TakeDamage lowers health and flashes the renderer
 * red. At zero or below it marks itself dead, disables its collider and calls Die, which sets the
 * Death trigger, awards points and destroys the object after two seconds.
 */
using UnityEngine;
using System.Collections;

public class EnemyShoot : MonoBehaviour, CanTakeDamage {

    public bool Dead;
    public int CurrentHealth;
    public int PointsWhenDestroyed;
    public LayerMask HitLayers;
    public PathedProjectile Projectile;
    public Transform Destination;
    public float Speed;
    public float FireRate;
    private float _nextShotInSeconds;

    /// <summary>
    /// Cached in Start; Update and Die set its Shoot and Death triggers.
    /// </summary>
    Animator anim;

    public int DamageToGive = 10;

    void Start()
    {
        Dead = false;
        anim = GetComponent<Animator>();
        _nextShotInSeconds = FireRate;
    }

    void Update()
    {
        if (Dead)
            return;

        if (!Dead)
        {
            RaycastHit2D raycast = Physics2D.Raycast(transform.position, Vector2.right, 10, HitLayers);
            if (raycast.collider != null)
            {
                transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
            }

            // The left ray is checked after the right one, so when both sides hit, the negative
            // scale wins and the enemy faces left.
            RaycastHit2D lraycast = Physics2D.Raycast(transform.position, -Vector2.right, 10, HitLayers);
            if (lraycast.collider != null)
            {
                transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
            }

        }

        if ((_nextShotInSeconds -= Time.deltaTime) > 0)
            return;

        _nextShotInSeconds = FireRate;
        // The spawn point is offset 0.4 left and 0.7 up from the enemy's position, whichever way
        // it faces.
        PathedProjectile projectile = Instantiate(Projectile, new Vector2(transform.position.x - 0.4f, transform.position.y + 0.7f), transform.rotation);
        projectile.Initialize(Destination, Speed);

        anim.SetTrigger("Shoot");
    }

    public void TakeDamage(int damage, GameObject instigator)
    {
        CurrentHealth -= damage;

        // Dead makes Update return at its first line, so turning and firing stop while the flicker
        // and the delayed destroy still run.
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
        anim.SetTrigger("Death");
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
