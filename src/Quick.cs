/*
 * Static shortcuts to the game's manager instances and level state. Both delta-time properties
 * read LevelLogic.Instance on every access and return 0 until the game has started, so anything
 * scaled by them stays still before play begins.
 */
using UnityEngine;
using Base;

namespace Game
{
    public abstract class Quick
    {
        public static float DeltaTime
        {
            get
            {
                if (!LevelLogic.Instance.state.gameStarted) return 0;
                return Time.deltaTime;
            }
        }
        public static float UnscaledDeltaTime
        {
            get
            {
                if (!LevelLogic.Instance.state.gameStarted) return 0;
                return Time.unscaledDeltaTime;
            }
        }

        public static InputManager InputManager => InputManager.Instance;
        public static SoundManager SoundManager => SoundManager.Instance;
        public static StateManager StateManager => StateManager.Instance;

        public static AudioLogic Audio => AudioLogic.Instance;
        public static LevelLogic Level => LevelLogic.Instance;
        public static UILogic UI => UILogic.Instance;
        public static TextLogic Texts => TextLogic.Instance;

        /// <summary>
        /// State and Config also go through LevelLogic.Instance on each read.
        /// </summary>
        public static LevelGameState State => LevelLogic.Instance.state;
        public static ConfigLevel Config => LevelLogic.Instance.config;
    }
}
