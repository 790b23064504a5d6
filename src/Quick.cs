using UnityEngine;
using Base;

namespace Game
{
    /// <summary>
    /// Static shortcuts to the game's singletons and managers.
    /// </summary>
    public abstract class Quick
    {
        public static float DeltaTime
        {
            get
            {
                // Returns zero until the game starts, so anything driven by time stays frozen on
                // the menus.
                if (!BaseBasicManager<LevelLogic>.Instance.state.gameStarted) return 0;
                return Time.deltaTime;
            }
        }
        public static float UnscaledDeltaTime
        {
            get
            {
                if (!BaseBasicManager<LevelLogic>.Instance.state.gameStarted) return 0;
                return Time.unscaledDeltaTime;
            }
        }

        public static InputManager InputManager => BaseSingleton<InputManager>.Instance;
        public static SoundManager SoundManager => BaseSingleton<SoundManager>.Instance;
        public static StateManager StateManager => BaseSingleton<Game.StateManager>.Instance;

        public static AudioLogic Audio => BaseBasicManager<AudioLogic>.Instance;
        public static LevelLogic Level => BaseBasicManager<LevelLogic>.Instance;
        public static UILogic UI => BaseBasicManager<UILogic>.Instance;
        public static TextLogic Texts => BaseBasicManager<TextLogic>.Instance;

        /// <summary>
        /// State and Config both need the LevelLogic instance to exist when they are read.
        /// </summary>
        public static LevelGameState State => BaseBasicManager<LevelLogic>.Instance.state;
        public static ConfigLevel Config => BaseBasicManager<LevelLogic>.Instance.config;
    }
}
