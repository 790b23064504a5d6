/*
 * Owns the canvas, HUD and four panels. Init activates the canvas, camera and HUD group and
 * deactivates the pause button and every panel; afterwards each Show method first runs the hide
 * transition on all four panels, then the in transition on the one requested.
 */
using UnityEngine;
using Base;
using UnityEngine.SceneManagement;

namespace Game
{
    public class UILogic : BaseBasicManager<UILogic>
    {
        public ConfigUI config;
        public Camera cam;

        [SerializeField] Canvas canvas;

        [Header("HUD")]
        [SerializeField] GameObject hudGroup;
        [SerializeField] PauseButton pauseButton;

        [Header("Panels")]
        [SerializeField] DefeatPanel defeatPanel;
        [SerializeField] MainMenuPanel mainMenuPanel;
        [SerializeField] PausePanel pausePanel;
		[SerializeField] VictoryPanel victoryPanel;

		public void Init()
        {
            canvas.gameObject.SetActive(true);
            cam.gameObject.SetActive(true);

            hudGroup.gameObject.SetActive(true);
            pauseButton.gameObject.SetActive(false);
            defeatPanel.gameObject.SetActive(false);
            mainMenuPanel.gameObject.SetActive(false);
            pausePanel.gameObject.SetActive(false);
			victoryPanel.gameObject.SetActive(false);
		}
        /// <summary>
        /// Calls Show(false) on all four panels, including any already hidden.
        /// </summary>
        public void HidePanels()
        {
            defeatPanel.Show(false);
            mainMenuPanel.Show(false);
            pausePanel.Show(false);
			victoryPanel.Show(false);
		}
        public void ShowHUD()
        {
            hudGroup.gameObject.SetActive(true);
            pauseButton.Show(true);
        }
        /// <summary>
        /// Leaves the HUD group active and only transitions the pause button out.
        /// </summary>
        public void HideHUD()
        {
            hudGroup.gameObject.SetActive(true);
            pauseButton.Show(false);
        }
        public void ShowDefeatPanel()
        {
            HidePanels();
            defeatPanel.Show(true);
        }
        public void ShowPausePanel()
        {
            HidePanels();
            pausePanel.Show(true);
        }
        public void ShowMainMenuPanel()
        {
            HidePanels();
            mainMenuPanel.Show(true);
        }
		public void ShowVictoryPanel()
		{
			HidePanels();
			victoryPanel.Show(true);
		}
	}
}
