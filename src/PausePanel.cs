/*
 * Pause screen whose handlers each set uiClicked first; Continue and HidePanel both just run the
 * out transition, while Restart and Exit pass straight to the level logic without hiding the
 * panel.
 */
using UnityEngine;
using Base;

namespace Game
{
    public class PausePanel : MonoBehaviour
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
			Quick.InputManager.uiClicked = true;
		}
		public void HidePanel()
		{
			Quick.InputManager.uiClicked = true;
			Show(false);
		}
		public void Continue()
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
