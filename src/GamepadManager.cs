/*
 * Assigns input action sets to player slots. With one player, ResetDevices fills slot 0 with a set
 * for the allowed devices; with several, Update watches shared gamepad and keyboard sets for a
 * join input and AddDevice places the joining device in a free slot, while a detached device frees
 * its slot. GetInputActions maps 1-based player numbers onto slots.
 */
using UnityEngine;
using InControl;
using Base;

namespace Game
{
    public class GamepadManager : BaseSingleton<GamepadManager>
    {
        public int maxPlayers = 4;
        public bool allowKeyboard = true;
        public bool allowGamepads = true;

        [HideInInspector] InputActions[] inputs;
        InputActions keyboardActions;
        InputActions gamepadActions;

        override protected void Awake()
        {
            base.Awake();
            gameObject.AddComponent<InControlManager>();
            // Only when _instance is this object does it subscribe to detach events and build the
            // shared join-detection sets, which multi-player mode alone uses.
            if (_instance == this) {
                if (maxPlayers > 1) {
                    InControl.InputManager.OnDeviceDetached += OnDeviceDetached;
                    if (allowGamepads)
                        gamepadActions = InputActions.CreateGamePad();
                    if (allowKeyboard)
                        keyboardActions = InputActions.CreateKeyboard();
                }
                ResetDevices();
            }
        }
        public void ResetDevices()
        {
            // Every call clears all slots; with several players they stay empty until players
            // join.
            this.inputs = new InputActions[this.maxPlayers];
            if (this.maxPlayers == 1) {
                if (this.allowKeyboard && this.allowGamepads)
                    this.inputs[0] = InputActions.CreateGamePadAndKeyboard();
                else if (this.allowGamepads)
                    this.inputs[0] = InputActions.CreateGamePad();
                else if (this.allowKeyboard)
                    this.inputs[0] = InputActions.CreateKeyboard();
            }
        }
        void Update()
        {
            if (this.maxPlayers > 1) {
                if (this.allowGamepads && JoinButtonWasPressed(gamepadActions)) {
                    AddDevice(InControl.InputManager.ActiveDevice, gamepadActions.type);
                } else if (this.allowKeyboard && JoinButtonWasPressed(keyboardActions)) {
                    AddDevice(InControl.InputManager.ActiveDevice, keyboardActions.type);
                }
            }
        }
        bool JoinButtonWasPressed(InputActions inputActions)
        {
            if (inputActions.Action1.WasPressed
                || inputActions.Action2.WasPressed
                || inputActions.Action3.WasPressed
                || inputActions.Action4.WasPressed) {
                return true;
            }
            // A move input past half its range also counts as joining.
            if ((new Vector2(inputActions.Move.X, inputActions.Move.Y)).magnitude > 0.5f) {
                return true;
            }
            return false;
        }
        void AddDevice(InputDevice device, InputActionsType deviceType)
        {
            // A gamepad is present when a slot holds that device; the keyboard is present when any
            // slot is keyboard-typed, so it fills one slot at most.
            bool hasDevice = false;
            for (int i = 0; i < this.inputs.Length; i++) {
                if (this.inputs[i] != null) {
                    if ((deviceType == InputActionsType.gamepad && this.inputs[i].Device == device)
                        || (this.inputs[i].type == InputActionsType.keyboard && deviceType == InputActionsType.keyboard)) {
                        hasDevice = true;
                    }
                }
            }
            if (!hasDevice) {
                for (int i = 0; i < this.inputs.Length; i++) {
                    // The first empty slot, or keyboard slot when a gamepad joins, is taken; when
                    // no slot qualifies the join is ignored.
                    if (this.inputs[i] == null || (this.inputs[i].type == InputActionsType.keyboard && deviceType == InputActionsType.gamepad)) {
                        if (deviceType == InputActionsType.keyboard) {
                            this.inputs[i] = keyboardActions;
                        } else if (deviceType == InputActionsType.gamepad) {
                            // Each gamepad gets a new set bound to the active device; keyboard
                            // joins reuse the shared keyboardActions.
                            this.inputs[i] = InputActions.CreateGamePad();
                            this.inputs[i].Device = InControl.InputManager.ActiveDevice;
                        }
                        break;
                    }
                }
            }
        }
        void OnDeviceDetached(InputDevice inputDevice)
        {
            // Emptying the slot lets that device join again.
            for (int i = 0; i < this.inputs.Length; i++) {
                if (this.inputs[i] != null && this.inputs[i].Device == inputDevice) {
                    this.inputs[i] = null;
                }
            }
        }
        public InputActions GetInputActions(int playerNum)
        {
            // 0, negatives and numbers above the slot count give null, as does an empty slot.
            if (playerNum > 0 && this.inputs.Length >= playerNum) {
                return this.inputs[playerNum - 1];
            }
            return null;
        }
    }
}
