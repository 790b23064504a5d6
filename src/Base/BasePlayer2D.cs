using UnityEngine;

namespace Base
{
    /// <summary>
    /// A 2D player that waits for its wake input, then reads its input each frame and sets its
    /// velocity each physics step.
    /// </summary>
    public class BasePlayer2D : MonoBehaviour
    {
        public int playerNum = 1;
        [HideInInspector] public bool playing;

        [HideInInspector] public bool invulnerable;
        public float invulnerableCooldown = 1f;
        [HideInInspector] public float currentInvulnerableCooldown;

        /// <summary>
        /// Set from the contact normals of the solids touched in the last physics step.
        /// </summary>
        protected bool collidingLeft;
        protected bool collidingRight;
        protected bool collidingUp;
        protected bool collidingDown;

        protected Rigidbody2D rigidBody;
        protected SpriteRenderer spriteRenderer;

        protected virtual void Awake()
        {
            rigidBody = GetComponent<Rigidbody2D>();
            spriteRenderer = GetComponent<SpriteRenderer>();
        }

        protected virtual void Update()
        {
            if (invulnerable) {
                currentInvulnerableCooldown -= Time.deltaTime;
                if (currentInvulnerableCooldown <= 0)
                    invulnerable = false;
            }

            if (playing)
                ManageInput();
            else
                ListenToWakeInput();
        }

        /// <summary>
        /// The contact flags are used here and cleared, so the next physics step sets them anew.
        /// </summary>
        protected virtual void FixedUpdate()
        {
            if (playing)
                UpdateVelocity();
            collidingLeft = collidingRight = collidingUp = collidingDown = false;
        }

        void OnCollisionStay2D(Collision2D collision)
        {
            foreach (ContactPoint2D contact in collision.contacts) {
                collidingDown |= contact.normal.y > 0.5f;
                collidingUp |= contact.normal.y < -0.5f;
                collidingLeft |= contact.normal.x > 0.5f;
                collidingRight |= contact.normal.x < -0.5f;
            }
        }

        protected virtual void UpdateVelocity()
        {
        }

        protected virtual void ManageInput()
        {
        }

        protected virtual void ListenToWakeInput()
        {
        }

        protected virtual void StartPlaying()
        {
            playing = true;
        }
    }
}
