// Stand-in for the InControl input library, which can't be had here: the actions, sets and devices
// that the game reads. The host (the start and the tests) says through InputManager.SetHeld which
// keys, mouse controls and gamepad controls are held, and detaches gamepads.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace InControl
{
    public enum Key { Space, Return, Escape, UpArrow, DownArrow, LeftArrow, RightArrow, A, D, E, Q, S, W, X, Z }

    public enum Mouse { LeftButton, RightButton, MiddleButton, NegativeX, PositiveX, NegativeY, PositiveY }

    public enum InputControlType
    {
        Action1, Action2, Action3, Action4, LeftBumper, RightBumper, LeftTrigger, RightTrigger,
        LeftStickUp, LeftStickDown, LeftStickLeft, LeftStickRight, RightStickUp, RightStickDown, RightStickLeft, RightStickRight,
        DPadUp, DPadDown, DPadLeft, DPadRight, Start, Back
    }

    /// <summary>
    /// A gamepad.
    /// </summary>
    public class InputDevice
    {
        public readonly string Name;

        public InputDevice(string name)
        {
            Name = name;
        }
    }

    public class InControlManager : MonoBehaviour { }

    public static class InputManager
    {
        static HashSet<object> held = new HashSet<object>();
        static HashSet<object> heldBefore = new HashSet<object>();

        /// <summary>
        /// The gamepad last used; null before any.
        /// </summary>
        public static InputDevice ActiveDevice { get; private set; }

        public static event Action<InputDevice> OnDeviceDetached;

        /// <summary>
        /// Host side, once a frame: the controls held in the coming frame, each a Key, a Mouse
        /// control or a (InputDevice, InputControlType) pair. A gamepad whose control is newly
        /// pressed becomes the active device.
        /// </summary>
        public static void SetHeld(IEnumerable<object> controls)
        {
            heldBefore = held;
            held = new HashSet<object>(controls);
            foreach (object control in held.Except(heldBefore)) {
                if (control is ValueTuple<InputDevice, InputControlType> pad)
                    ActiveDevice = pad.Item1;
            }
        }

        public static void DetachDevice(InputDevice device)
        {
            if (ActiveDevice == device)
                ActiveDevice = null;
            OnDeviceDetached?.Invoke(device);
        }

        internal static bool IsHeld(object control, bool before) => (before ? heldBefore : held).Contains(control);
    }

    public class PlayerActionSet
    {
        /// <summary>
        /// The gamepad the set reads; while null it reads the active device.
        /// </summary>
        public InputDevice Device { get; set; }

        protected PlayerAction CreatePlayerAction(string name) => new PlayerAction(this);

        protected PlayerTwoAxisAction CreateTwoAxisPlayerAction(PlayerAction negativeX, PlayerAction positiveX,
            PlayerAction negativeY, PlayerAction positiveY) => new PlayerTwoAxisAction(negativeX, positiveX, negativeY, positiveY);
    }

    public class PlayerAction
    {
        readonly PlayerActionSet owner;
        readonly List<object> bindings = new List<object>();

        internal PlayerAction(PlayerActionSet owner)
        {
            this.owner = owner;
        }

        public void AddDefaultBinding(Key key) => bindings.Add(key);
        public void AddDefaultBinding(Mouse control) => bindings.Add(control);
        public void AddDefaultBinding(InputControlType control) => bindings.Add(control);

        public bool IsPressed => bindings.Any(b => Held(b, false));

        /// <summary>
        /// True only in the first frame that a binding is held.
        /// </summary>
        public bool WasPressed => bindings.Any(b => Held(b, false) && !Held(b, true));

        internal float Value => IsPressed ? 1 : 0;

        bool Held(object binding, bool before)
        {
            if (binding is InputControlType control) {
                InputDevice device = owner.Device ?? InputManager.ActiveDevice;
                return device != null && InputManager.IsHeld((device, control), before);
            }
            return InputManager.IsHeld(binding, before);
        }
    }

    public class PlayerTwoAxisAction
    {
        readonly PlayerAction negativeX, positiveX, negativeY, positiveY;

        internal PlayerTwoAxisAction(PlayerAction negativeX, PlayerAction positiveX, PlayerAction negativeY, PlayerAction positiveY)
        {
            this.negativeX = negativeX;
            this.positiveX = positiveX;
            this.negativeY = negativeY;
            this.positiveY = positiveY;
        }

        public float X => positiveX.Value - negativeX.Value;
        public float Y => positiveY.Value - negativeY.Value;
    }
}
