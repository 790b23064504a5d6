/*
 * Level settings asset whose animator controller list is sampled at random by each Friend on
 * Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using Base;

namespace Game
{
    [CreateAssetMenu(fileName = "ConfigLevel", menuName = "Config/Level", order = 2)]
    public class ConfigLevel : ScriptableObject
    {
        public List<RuntimeAnimatorController> animations;
    }
}
