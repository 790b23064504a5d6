/*
 * HUD pause button that shows or hides through transitions; pressing it sets the UI click flag and
 * opens the pause panel.
 */
using UnityEngine;
using Base;

namespace Game
{
    public class PauseButton : MonoBehaviour
    {
        public void Show(bool show)
        {
            if (show) {
                gameObject.TransitionIn(false, false);
            } else {
                gameObject.TransitionOut(true);
            }
        }

        public void Press()
        {
			Quick.InputManager.uiClicked = true;
            Quick.UI.ShowPausePanel();
		}
    }
}
