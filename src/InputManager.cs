/*
 * Game input manager adding nothing to its base; the panels set its uiClicked flag.
 */
using UnityEngine;
using Base;

namespace Game
{
    public class InputManager : BaseInputManager<InputManager>
    {
    }
}
