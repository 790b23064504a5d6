/*
 * Sound manager adding nothing to its base; reached through Quick.SoundManager.
 */
using UnityEngine;
using Base;

namespace Game
{
    public class SoundManager : BaseSoundManager<SoundManager>
    { }
}
