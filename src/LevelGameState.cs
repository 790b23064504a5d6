/*
 * Serializable level state; gameStarted gates Quick's delta times and Friend animation.
 */
using System;
using UnityEngine;
using Base;
using UnityEngine.SceneManagement;
using InControl;

namespace Game
{
    [Serializable]
    public class LevelGameState
    {
        public bool gameStarted;
    }
}
