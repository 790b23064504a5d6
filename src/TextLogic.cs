/*
 * Manager holding the text configuration asset, reached through Quick.Texts.
 */
using UnityEngine;
using Base;

namespace Game
{
    public class TextLogic : BaseBasicManager<TextLogic>
    {
        public ConfigText config;
    }
}
