using UnityEngine;
using Base;
using UnityEngine.SceneManagement;

namespace Game
{
    /// <summary>
    /// Holds the level's state and config, starts the level on the main menu, and starts, restarts
    /// and exits the game.
    /// </summary>
    public class LevelLogic : BaseBasicManager<LevelLogic>
    {
        public LevelGameState state = new LevelGameState();
        public ConfigLevel config;

        void Start()
        {
            Quick.UI.Init();
            Quick.UI.ShowMainMenuPanel();
        }

        public void StartGame()
        {
            state.gameStarted = true;
            Quick.UI.ShowHUD();
        }

        public void Restart()
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }

        public void Exit()
        {
            Application.Quit();
        }
    }
}
