/*
 * Defeat screen whose handlers each set the shared uiClicked flag before hiding the panel,
 * restarting or exiting the level; Show switches between the in and out transitions.
 */
using UnityEngine;
using Base;

namespace Game
{
    public class DefeatPanel : MonoBehaviour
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
            // Only sets the flag; the panel stays open.
            Quick.InputManager.uiClicked = true;
        }
        public void HidePanel()
        {
            Quick.InputManager.uiClicked = true;
            Show(false);
        }
        public void Restart()
        {
            Quick.InputManager.uiClicked = true;
            Quick.Level.Restart();
        }
        public void Exit()
        {
            Quick.InputManager.uiClicked = true;
            Quick.Level.Exit();
        }
    }
}
