/*
 * Manager reached through its static Instance that only holds the audio configuration asset.
 */
using UnityEngine;
using Base;

namespace Game
{
    public class AudioLogic : BaseBasicManager<AudioLogic>
    {
        public ConfigAudio config;
    }
}
