/*
 * Main menu screen whose handlers each set uiClicked first; Play asks the level to start the game
 * before the panel runs its out transition, and Exit leaves it open.
 */
using UnityEngine;
using Base;

namespace Game
{
    public class MainMenuPanel : MonoBehaviour
    {
        public void Show(bool show)
        {
            if (show) {
                gameObject.TransitionIn(false, false);
            } else {
                gameObject.TransitionOut(true);
            }
        }

        public void ClickPanel()
        {
            // Only sets the flag; the menu stays open.
            Quick.InputManager.uiClicked = true;
        }
        public void HidePanel()
        {
            Quick.InputManager.uiClicked = true;
            Show(false);
        }
        public void Play()
        {
            Quick.InputManager.uiClicked = true;
            Quick.Level.StartGame();
            Show(false);
        }
        public void Exit()
        {
            Quick.InputManager.uiClicked = true;
            Quick.Level.Exit();
        }
    }
}
