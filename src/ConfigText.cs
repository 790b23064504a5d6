/*
 * Empty ScriptableObject asset for text settings, created from the Config/Text menu.
 */
using UnityEngine;
using Base;

namespace Game
{
    [CreateAssetMenu(fileName = "ConfigText", menuName = "Config/Text", order = 3)]
    public class ConfigText : ScriptableObject
    {
    }
}
