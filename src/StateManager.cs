/*
 * State manager adding nothing to its base; reached through Quick.StateManager.
 */
using UnityEngine;
using Base;

namespace Game
{
    public class StateManager : BaseStateManager<StateManager>
    {
    }
}
