/*
 * Runs a 2D player character through hooks it overrides from its base class, and does nothing in
 * Update or FixedUpdate until the game has started or after the run has ended. ManageInput turns
 * gamepad actions into movement flags and a jump impulse. UpdateVelocity applies its own gravity,
 * stops motion into touching sides, and sets the state flags and animation. Trigger contacts
 * collect friends, spend them on spikes and doors, or end the run with a defeat or victory panel.
 */
using UnityEngine;
using InControl;
using UnityEngine.UI;
using System.Collections.Generic;
using Base;

namespace Game
{
	public class Player : BasePlayer2D
	{
		//references set before initialization
		[HideInInspector] public bool movingLeft;
		[HideInInspector] public bool movingRight;
		[HideInInspector] public bool standing;
		[HideInInspector] public bool falling;
		[HideInInspector] public bool jumping;
		[SerializeField] Text friendsText;
		[SerializeField] Animator animator;
		[HideInInspector] public bool facingRight = true;


		//physics properties
		protected float runSpeed = 3.5f;
		protected float jumpSpeed = 8f;
		protected float gravityScale = 2f;

		//other
		bool ended;
		List<Friend> friends = new List<Friend>();


		protected override void Awake ()
		{
			base.Awake ();
			// Gravity is added by hand in UpdateVelocity using gravityScale, so the engine's
			// gravity is turned off to keep it from being applied twice.
			rigidBody.gravityScale = 0;
			animator.runtimeAnimatorController = Quick.Config.animations.GetRandomElement ();
			// Rebind makes the animator pick up the controller that was just assigned at random.
			animator.Rebind ();
		}

		protected override void Update()
		{
			//ignore update if game not started
			if (!Quick.State.gameStarted || ended)
				return;

			friendsText.text = friends.Count.ToString ();
			base.Update ();
		}

		protected override void FixedUpdate()
		{
			//ignore update if game not started
			if (!Quick.State.gameStarted || ended)
				return;

			base.FixedUpdate ();
		}

		protected override void UpdateVelocity()
		{
			float xVelocity;
			// Example: gravity y of -9.81, scale 2 and a deltaTime of 0.02 lower the vertical
			// speed by about 0.39 on each call.
			float yVelocity = rigidBody.velocity.y + Time.deltaTime * Physics2D.gravity.y * gravityScale;

			if (movingLeft)
			{
				xVelocity = -runSpeed;
				spriteRenderer.flipX = true;
			}
			else if (movingRight)
			{
				xVelocity = runSpeed;
				spriteRenderer.flipX = false;
			}
			else
				xVelocity = 0;

			//attempt to avoid clipping issues due to normal checks
			if (xVelocity < 0f && collidingLeft) xVelocity = 0;
			// Speed toward a side that is already touching is zeroed. Zeroing downward speed on
			// the ground also keeps gravity from building up while standing.
			if (xVelocity > 0f && collidingRight) xVelocity = 0;
			if (yVelocity > 0f && collidingUp) yVelocity = 0;
			if (yVelocity < 0f && collidingDown) yVelocity = 0;

			// At most one flag ends up true, and none does when the player is airborne with a
			// vertical speed of exactly zero.
			standing = false;
			jumping = false;
			falling = false;
			if (collidingDown && yVelocity <= 0)
			{
				standing = true;
				// AnimState is 1 above 0.1 horizontal speed and 0 otherwise, is 2 both when rising
				// and when falling, and is set to 3 when the run is lost.
				if (Mathf.Abs (xVelocity) > 0.1f)
					animator.SetInteger ("AnimState", 1);
				else
					animator.SetInteger ("AnimState", 0);
			}
			else if (yVelocity > 0f)
			{
				jumping = true;
				animator.SetInteger ("AnimState", 2);
			}
			else if (yVelocity < 0f)
			{
				falling = true;
				animator.SetInteger ("AnimState", 2);
			}

			rigidBody.velocity = new Vector2 (xVelocity, yVelocity);
		}

		protected override void ManageInput()
		{
			//attempt to get inputactions
			InputActions inputActions = GamepadManager.Instance.GetInputActions (playerNum);
			// With no actions for this player, the flags keep their last values.
			if (inputActions != null)
			{
				//change move states based on input
				if (inputActions.MoveLeft.IsPressed)
				{
					movingLeft = true;
					movingRight = false;
					facingRight = false;
				}
				else
					movingLeft = false;
				// This check runs second, so right wins when both directions are held.
				if (inputActions.MoveRight.IsPressed)
				{
					movingLeft = false;
					movingRight = true;
					facingRight = true;
				}
				else
					movingRight = false;

				// WasPressed fires once per press, and standing comes from the last
				// UpdateVelocity, so jumps start only from the ground.
				if (inputActions.Action1.WasPressed && standing)
					rigidBody.velocity = new Vector2 (rigidBody.velocity.x, jumpSpeed);
			}
		}

		protected override void ListenToWakeInput()
		{
			InputActions inputActions = GamepadManager.Instance.GetInputActions (playerNum);
			if (inputActions != null)
			{
				if (inputActions.Action1.WasPressed)
					StartPlaying ();
			}
		}

		void OnTriggerEnter2D(Collider2D collision)
		{
			if (collision.CompareTag ("Friend"))
			{
				Friend friend = collision.gameObject.GetComponent<Friend> ();
				// Once dead is set, the same friend can't be collected twice.
				if (!friend.dead)
				{
					friend.dead = true;
					friend.gameObject.SetActive (false);
					friends.Add (friend);
				}
			}
			if (!invulnerable && collision.CompareTag ("Spike"))
			{
				// With no friends a spike ends the run. Otherwise it costs one friend and restarts
				// the invulnerability cooldown.
				if (friends.Count <= 0)
				{
					ended = true;
					rigidBody.velocity = Vector2.zero;
					animator.SetInteger ("AnimState", 3);
					Quick.UI.ShowDefeatPanel ();
				}
				else
				{
					currentInvulnerableCooldown = invulnerableCooldown;
					invulnerable = true;
					RemoveFriends (1);
				}
			}
			if (collision.CompareTag ("Door"))
			{
				Door door = collision.gameObject.GetComponent<Door> ();
				// Example: with 3 friends and a door needing 2, two friends are released, the door
				// is destroyed and 1 friend remains.
				if (friends.Count < door.needFriends)
				{
					ended = true;
					rigidBody.velocity = Vector2.zero;
					animator.SetInteger ("AnimState", 3);
					Quick.UI.ShowDefeatPanel ();
				}
				else
				{
					RemoveFriends (door.needFriends);
					Destroy (collision.gameObject);
				}
			}
			if (collision.CompareTag ("Goal"))
			{
				// Victory stops the player but leaves the animation state unchanged.
				ended = true;
				rigidBody.velocity = Vector2.zero;
				Quick.UI.ShowVictoryPanel ();
			}
		}

		/// <summary>
		/// Removes friend from start of list and releases them
		/// </summary>
		/// <param name="c">Count.</param>
		void RemoveFriends(int c)
		{
			// The earliest collected friends are reactivated at the player's position. Extra
			// iterations do nothing once the list is empty.
			for (int i = 0; i < c; i++)
			{
				if (friends.Count > 0)
				{
					Friend friend = friends [0];
					friend.transform.SetPosXY (transform.GetPosXY ());
					friend.gameObject.SetActive (true);
					friends.Remove (friend);
				}
			}
		}

	}


}
