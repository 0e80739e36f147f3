using UnityEngine;
using System.Collections;

/// <summary>
/// Hero controller. It detects ground with two overlap circles and walls with side rays, moves and
/// jumps through Rigidbody2D, and tracks health with a red flicker on each hit.
/// </summary>
public class PlatformerCharacter : MonoBehaviour
{
    public BoxCollider2D collider;

    public int Health;
    public int MaxHealth;

    [SerializeField] private float m_MaxSpeed = 10f;                    // The fastest the player can travel in the x axis.
    [SerializeField] private float m_JumpForce = 400f;                  // Amount of force added when the player jumps.
    [SerializeField] private bool m_AirControl = false;                 // Whether or not a player can steer while jumping;
    [SerializeField] private LayerMask m_WhatIsGround;                  // A mask determining what is ground to the character

    public Transform m_GroundCheck_Left;
    public Transform m_GroundCheck_Right;   // A position marking where to check if the player is grounded.
    public bool m_Grounded;            // Whether or not the player is grounded.
    private Animator m_Anim;            // Reference to the player's animator component.
    private Rigidbody2D m_Rigidbody2D;
    public bool m_FacingRight = true;

    const float k_GroundedRadius = .2f; // Radius of the overlap circle to determine if grounded
    const float k_CeilingRadius = .01f; // Radius of the overlap circle to determine if the player can stand up

    public bool wallHit;

    private Color _initialColor;

    private GameManager GM;

    private void Awake()
    {
        // Setting up references.
        m_Anim = GetComponent<Animator>();
        m_Rigidbody2D = GetComponent<Rigidbody2D>();
        collider = GetComponent<BoxCollider2D>();

        // Health starts full here, and RespawnAt refills it to MaxHealth.
        Health = 100;
        MaxHealth = 100;
    }

    void Start()
    {
        wallHit = false;

        if (GM == null)
        {
            GM = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();
        }

        // Keeps the starting tint so each damage flicker can return to it.
        _initialColor = GetComponent<SpriteRenderer>().material.color;
    }

    void Update()
    {
        // These rays start 0.65 units below and above the pivot and reach 1 unit along
        // transform.right. Any ground-mask hit counts as a wall.
        RaycastHit2D bot = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 0.65f), transform.right, 1, m_WhatIsGround);
        RaycastHit2D top = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y + 0.65f), transform.right, 1, m_WhatIsGround);

        // Shorter 0.5 unit rays point the other way, so a wall behind the hero also sets wallHit.
        RaycastHit2D bot1 = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 0.65f), -transform.right, 0.5f, m_WhatIsGround);
        RaycastHit2D top1 = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y + 0.65f), -transform.right, 0.5f, m_WhatIsGround);

        if(top || bot)
        {
            wallHit = true;
        }
        if(top1||bot1)
        {
            wallHit = true;
        }
        // wallHit clears only when all four rays miss.
        if(!top && !bot&&!top1&&!bot1)
        {
            wallHit = false;
        }
    }

    private void FixedUpdate()
    {
        // While movement is blocked, m_Grounded and the animator parameters keep their last
        // values.
        if (!GM.CanMove)
            return;

        // Reset every physics step. The hero is grounded if either circle overlaps a ground-mask
        // collider that is not the hero itself.
        m_Grounded = false;

        Collider2D[] collidersLeft = Physics2D.OverlapCircleAll(m_GroundCheck_Left.position, k_GroundedRadius, m_WhatIsGround);
        Collider2D[] collidersRight = Physics2D.OverlapCircleAll(m_GroundCheck_Right.position, k_GroundedRadius, m_WhatIsGround);

        for (int i = 0; i < collidersLeft.Length; i++)
        {
            if (collidersLeft[i].gameObject != gameObject)
            {
                m_Grounded = true;
            }
        }
        for (int i = 0; i < collidersRight.Length; i++)
        {
            if (collidersRight[i].gameObject != gameObject)
            {
                m_Grounded = true;
            }
        }
        m_Anim.SetBool("Ground", m_Grounded);

        // Set the vertical animation
        m_Anim.SetFloat("vSpeed", m_Rigidbody2D.velocity.y);
    }


    /// <summary>
    /// move is horizontal input scaled by m_MaxSpeed, so 0.5 gives 5 units/s at the default. crouch
    /// is not used.
    /// </summary>
    public void Move(float move, bool crouch, bool jump)
    {
        if (!GM.CanMove)
            return;

        // Horizontal input is cancelled only while airborne and touching a wall. On the ground the
        // hero can still walk.
        if (wallHit && !m_Grounded)
        {
            move = 0;
        }

        // Without air control, horizontal velocity is left untouched mid-air, so momentum carries
        // over.
        if (m_Grounded || m_AirControl)
        {

            // The Speed animator parameter is set to the absolute value of the horizontal input.
            m_Anim.SetFloat("Speed", Mathf.Abs(move));

            // Move the character
            m_Rigidbody2D.velocity = new Vector2(move * m_MaxSpeed, m_Rigidbody2D.velocity.y);

            // If the input is moving the player right and the player is facing left...
            if (move > 0 && !m_FacingRight)
            {
                // ... flip the player.
                Flip();
            }
            else if (move < 0 && m_FacingRight)
            {
                // Otherwise if the input is moving the player left and the player is facing right...
                // ... flip the player.
                Flip();
            }
        }
        // If the player should jump...
        if (m_Grounded && jump && m_Anim.GetBool("Ground"))
        {
            // Make the player get off the ground and jump again
            m_Grounded = false;

            // Add a vertical force to the player.
            m_Anim.SetBool("Ground", false);
            // Both Ground flags were cleared just above, so a second call cannot add force again
            // until FixedUpdate detects ground.
            m_Rigidbody2D.AddForce(new Vector2(0f, m_JumpForce));
        }
    }

    void Flip()
    {

        // Switch the way the player is labelled as facing.
        m_FacingRight = !m_FacingRight;

        // Multiply the player's x local scale by -1.
        Vector3 theScale = transform.localScale;
        // Negating the local x scale mirrors the sprite and any child transforms.
        theScale.x *= -1;
        transform.localScale = theScale;
    }

    /// <summary>
    /// Turns off this controller, the input and attack scripts, and every 2D collider on the
    /// object.
    /// </summary>
    public void Disable()
    {
        this.enabled = false;
        gameObject.GetComponent<Platformer2DUserControl>().enabled = false;
        gameObject.GetComponent<PlayerAttack>().enabled = false;

        foreach (Collider2D col in GetComponents<Collider2D>())
        {
            col.enabled = false;
        }
    }

    public void Kill()
    {
        GM.CanMove = true;
        Health = 0;

    }

    public void RespawnAt(Transform spawnPoint)
    {
        // The hero always respawns facing right.
        if (!m_FacingRight)
            Flip();

        foreach (Collider2D col in GetComponents<Collider2D>())
        {
            col.enabled = true;
        }

        transform.position = spawnPoint.position;

        Health = MaxHealth;
    }

    /// <summary>
    /// The flicker only starts when a Renderer is present. Health is not clamped and can go below
    /// zero. The LevelManager handles death.
    /// </summary>
    public void TakeDamage(int damage, GameObject instigator)
    {
        if(GetComponent<Renderer>() != null)
        {
            Color hitColor = new Color32(255, 20, 20, 255);
            StartCoroutine(Flicker(_initialColor, hitColor, 0.05f));
        }

        Health -= damage;

        if (Health <= 0)
        {
            GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelManager>().KillPlayer();
        }
    }

    /// <summary>
    /// Swaps between the two colours 10 times, each phase lasting flickerSpeed. At 0.05 that is 1
    /// second, ending on initialColor.
    /// </summary>
    private IEnumerator Flicker(Color initialColor, Color flickerColor, float flickerSpeed)
    {
        if (GetComponent<Renderer>() != null)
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
    }

    /// <summary>
    /// Yellow spheres show the ground check circles. The red sphere marks the lower wall ray
    /// origin.
    /// </summary>
    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawSphere(m_GroundCheck_Right.transform.position, k_GroundedRadius);

        Gizmos.color = Color.yellow;
        Gizmos.DrawSphere(m_GroundCheck_Left.transform.position, k_GroundedRadius);

        Gizmos.color = Color.red;
        Gizmos.DrawSphere(new Vector2(transform.position.x, transform.position.y-0.65f), k_GroundedRadius);
    }
}
