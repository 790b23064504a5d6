/*
 * Gives each friend a random animator controller from the level config on Awake, then every frame
 * while the game has started sets AnimState to 3 when dead and 0 otherwise.
 */
using UnityEngine;
using Base;

namespace Game
{
    public class Friend : MonoBehaviour
    {
        [SerializeField] Animator animator;

        [HideInInspector] public bool dead;

        private void Awake()
        {
            animator.runtimeAnimatorController = Quick.Config.animations.GetRandomElement();
            animator.Rebind();
        }

        private void Update()
        {
            if (Quick.State.gameStarted) {
                if (dead) {
					animator.SetInteger("AnimState", 3);
				} else {
					animator.SetInteger("AnimState", 0);
				}
			}
        }
    }
}
