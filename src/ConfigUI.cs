/*
 * Empty ScriptableObject asset for UI settings, created from the Config/UI menu.
 */
using UnityEngine;

namespace Game
{
    [CreateAssetMenu(fileName = "ConfigUI", menuName = "Config/UI", order = 3)]
    public class ConfigUI : ScriptableObject
    {
    }
}
