using System;
using UnityEngine;


namespace UnityStandardAssets._2D
{
    public class PlatformerCharacter2D : MonoBehaviour
    {
        const float k_GroundedRadius = .2f; // Radius of the overlap circle to determine if grounded
        const float k_CeilingRadius = .01f; // Radius of the overlap circle to determine if the player can stand up
        public BoxCollider2D collider;
         public int Health;
		public int MaxHealth;
        [SerializeField] private bool m_AirControl = false;                 // Whether or not a player can steer while jumping;
        [SerializeField] private LayerMask m_WhatIsGround;
        [SerializeField] private float m_MaxSpeed = 10f;                   // The fastest the player can travel in the x axis.
        [SerializeField] private float m_JumpForce = 400f;                 // Amount of force added when the player jumps.
        [Range(0, 1)] [SerializeField] private float m_CrouchSpeed = .36f; // Amount of maxSpeed applied to crouching movement. 1 = 100%
        

        /// <summary>
        /// Only Flip should change this, because the sprite's x scale must stay in step with it.
        /// </summary>
        public bool m_FacingRight = true;  // For determining which way the player is currently facing.

        private Transform m_GroundCheck;    // A position marking where to check if the player is grounded.
        private bool m_Grounded;            // Whether or not the player is grounded.
        private Animator m_Anim;            // Reference to the player's animator component.
        private Rigidbody2D m_Rigidbody2D;


        private void Awake()
        {
            
            m_GroundCheck = transform.Find("GroundCheck");
            m_Anim = GetComponent<Animator>();
            m_Rigidbody2D = GetComponent<Rigidbody2D>();
            // This replaces whatever collider was assigned in the inspector.
            collider = GetComponent<BoxCollider2D>();
            // Health starts full on every Awake, whatever the inspector holds.
            this.Health = 100;
            MaxHealth = 100;
        }


        private void FixedUpdate()
        {
            // Reset every physics step, so the character counts as grounded only when this step's
            // overlap finds ground.
            m_Grounded = false;

            // The player is grounded if a circlecast to the groundcheck position hits anything designated as ground
            // This can be done using layers instead but Sample Assets will not overwrite your project settings.
            Collider2D[] colliders = Physics2D.OverlapCircleAll(m_GroundCheck.position, k_GroundedRadius, m_WhatIsGround);
            for (int i = 0; i < colliders.Length; i++)
            {
                // Skips the character's own collider so it never counts as its own ground.
                if (colliders[i].gameObject != gameObject)
                    m_Grounded = true;
            }
            // Move also checks this animator flag before jumping, so it has to be set here.
            m_Anim.SetBool("Ground", m_Grounded);

            // Set the vertical animation
            m_Anim.SetFloat("vSpeed", m_Rigidbody2D.velocity.y);
        }


        /// <summary>
        /// move is horizontal input, normally -1 to 1, and is multiplied by m_MaxSpeed. At the
        /// defaults, 0.5 gives 5 units per second, or 0.5 * 0.36 * 10 = 1.8 when crouching.
        /// </summary>
        public void Move(float move, bool crouch, bool jump)
        {
            // Only control the player if grounded or airControl is turned on
            if (m_Grounded || m_AirControl)
            {
                // Reduce the speed if crouching by the crouchSpeed multiplier
                move = (crouch ? move*m_CrouchSpeed : move);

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
                    // Otherwise if the input is moving the player left and the player is facing right...
                else if (move < 0 && m_FacingRight)
                {
                    // ... flip the player.
                    Flip();
                }
            }
            // If the player should jump...
            if ( m_Grounded && jump && m_Anim.GetBool("Ground"))
            {
                // Add a vertical force to the player.
                m_Grounded = false;
                // Both flags are cleared at once, so a second Move before the next FixedUpdate
                // cannot add the jump force twice.
                m_Anim.SetBool("Ground", false);
                m_Rigidbody2D.AddForce(new Vector2(0f, m_JumpForce));
            }
        }


        /// <summary>
        /// A negative x scale mirrors the sprite and its children, including the GroundCheck
        /// offset.
        /// </summary>
        private void Flip()
        {
            // Switch the way the player is labelled as facing.
            m_FacingRight = !m_FacingRight;

            // Multiply the player's x local scale by -1.
            Vector3 theScale = transform.localScale;
            theScale.x *= -1;
            transform.localScale = theScale;
        }
    }
}
