/*
 * Empty ScriptableObject asset for audio settings, created from the Config/Audio menu.
 */
using UnityEngine;
using Base;

namespace Game
{
    [CreateAssetMenu(fileName = "ConfigAudio", menuName = "Config/Audio", order = 1)]
    public class ConfigAudio : ScriptableObject
    {
    }
}
