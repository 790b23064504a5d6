/*
 * One player's InControl action set: eight buttons, move and aim direction groups each combined
 * into a two-axis control, plus Start and Select. The constructor only creates unbound actions;
 * the three static factories attach default bindings for keyboard and mouse, gamepad, or both, and
 * record which they built in type, which GamepadManager reads when deciding whether a device
 * already holds a slot.
 */
using InControl;

namespace Game
{
    public class InputActions : PlayerActionSet
    {
        /// <summary>
        /// Set by each factory; an instance made with the bare constructor keeps
        /// default(InputActionsType).
        /// </summary>
        public InputActionsType type;

        /// <summary>
        /// Face buttons: gamepad Action1 to Action4, or Space and the left, right and middle mouse
        /// buttons on keyboard sets.
        /// </summary>
        public PlayerAction Action1;
        public PlayerAction Action2;
        public PlayerAction Action3;
        public PlayerAction Action4;
        /// <summary>
        /// Shoulder buttons and triggers; keyboard sets use E, X, Q and Z for RB, RT, LB and LT.
        /// </summary>
        public PlayerAction ActionRB;
        public PlayerAction ActionRT;
        public PlayerAction ActionLB;
        public PlayerAction ActionLT;

        /// <summary>
        /// Direction actions that feed Move; each one can carry several bindings at once.
        /// </summary>
        public PlayerAction MoveLeft;
        public PlayerAction MoveRight;
        public PlayerAction MoveUp;
        public PlayerAction MoveDown;
        /// <summary>
        /// Built from the four move actions with left and down as the negative X and Y, matching
        /// the argument order in the constructor; GamepadManager reads its X and Y to detect a
        /// join.
        /// </summary>
        public PlayerTwoAxisAction Move;

        /// <summary>
        /// Aim directions, fed by mouse movement on keyboard sets and the right stick on gamepad
        /// sets.
        /// </summary>
        public PlayerAction AimLeft;
        public PlayerAction AimRight;
        public PlayerAction AimUp;
        public PlayerAction AimDown;
        /// <summary>
        /// Combined from the aim actions the same way Move is.
        /// </summary>
        public PlayerTwoAxisAction Aim;

        /// <summary>
        /// Escape and Return on keyboard sets, Start and Back on gamepads.
        /// </summary>
        public PlayerAction Start;
        public PlayerAction Select;

        /// <summary>
        /// Creates every action unbound, each under a distinct name; each two-axis action is
        /// created only after its four direction actions exist, since it is built from them.
        /// </summary>
        public InputActions()
        {
            Action1 = CreatePlayerAction("Action1");
            Action2 = CreatePlayerAction("Action2");
            Action3 = CreatePlayerAction("Action3");
            Action4 = CreatePlayerAction("Action4");
            ActionRB = CreatePlayerAction("ActionRB");
            ActionRT = CreatePlayerAction("ActionRT");
            ActionLB = CreatePlayerAction("ActionLB");
            ActionLT = CreatePlayerAction("ActionLT");

            MoveLeft = CreatePlayerAction("MoveLeft");
            MoveRight = CreatePlayerAction("MoveRight");
            MoveUp = CreatePlayerAction("MoveUp");
            MoveDown = CreatePlayerAction("MoveDown");
            Move = CreateTwoAxisPlayerAction(MoveLeft, MoveRight, MoveDown, MoveUp);

            AimLeft = CreatePlayerAction("AimLeft");
            AimRight = CreatePlayerAction("AimRight");
            AimUp = CreatePlayerAction("AimUp");
            AimDown = CreatePlayerAction("AimDown");
            Aim = CreateTwoAxisPlayerAction(AimLeft, AimRight, AimDown, AimUp);

            Start = CreatePlayerAction("Start");
            Select = CreatePlayerAction("Select");
        }
        /// <summary>
        /// Keyboard and mouse set typed keyboard, so GamepadManager lets it hold one slot at most
        /// and shares one instance between joins.
        /// </summary>
        public static InputActions CreateKeyboard()
        {
            InputActions inputActions = new InputActions() {
                type = InputActionsType.keyboard
            };

            inputActions.Action1.AddDefaultBinding(Key.Space);
            inputActions.Action2.AddDefaultBinding(Mouse.LeftButton);
            inputActions.Action3.AddDefaultBinding(Mouse.RightButton);
            inputActions.Action4.AddDefaultBinding(Mouse.MiddleButton);
            inputActions.ActionRB.AddDefaultBinding(Key.E);
            inputActions.ActionRT.AddDefaultBinding(Key.X);
            inputActions.ActionLB.AddDefaultBinding(Key.Q);
            inputActions.ActionLT.AddDefaultBinding(Key.Z);

            // Arrow keys and WASD are both bound, so either steers Move.
            inputActions.MoveUp.AddDefaultBinding(Key.UpArrow);
            inputActions.MoveDown.AddDefaultBinding(Key.DownArrow);
            inputActions.MoveLeft.AddDefaultBinding(Key.LeftArrow);
            inputActions.MoveRight.AddDefaultBinding(Key.RightArrow);
            inputActions.MoveUp.AddDefaultBinding(Key.W);
            inputActions.MoveDown.AddDefaultBinding(Key.S);
            inputActions.MoveLeft.AddDefaultBinding(Key.A);
            inputActions.MoveRight.AddDefaultBinding(Key.D);

            // Mouse axes drive Aim, so aim follows mouse motion rather than pointer position.
            inputActions.AimUp.AddDefaultBinding(Mouse.PositiveY);
            inputActions.AimDown.AddDefaultBinding(Mouse.NegativeY);
            inputActions.AimLeft.AddDefaultBinding(Mouse.NegativeX);
            inputActions.AimRight.AddDefaultBinding(Mouse.PositiveX);

            inputActions.Start.AddDefaultBinding(Key.Escape);
            inputActions.Select.AddDefaultBinding(Key.Return);

            return inputActions;
        }
        /// <summary>
        /// No device is set here; GamepadManager assigns Device to each joining player's copy after
        /// creating it.
        /// </summary>
        public static InputActions CreateGamePad()
        {
            InputActions inputActions = new InputActions() {
                type = InputActionsType.gamepad
            };


            inputActions.Action1.AddDefaultBinding(InputControlType.Action1);
            inputActions.Action2.AddDefaultBinding(InputControlType.Action2);
            inputActions.Action3.AddDefaultBinding(InputControlType.Action3);
            inputActions.Action4.AddDefaultBinding(InputControlType.Action4);
            inputActions.ActionRB.AddDefaultBinding(InputControlType.RightBumper);
            inputActions.ActionRT.AddDefaultBinding(InputControlType.RightTrigger);
            inputActions.ActionLB.AddDefaultBinding(InputControlType.LeftBumper);
            inputActions.ActionLT.AddDefaultBinding(InputControlType.LeftTrigger);

            // Left stick and D-pad both drive Move.
            inputActions.MoveUp.AddDefaultBinding(InputControlType.LeftStickUp);
            inputActions.MoveDown.AddDefaultBinding(InputControlType.LeftStickDown);
            inputActions.MoveLeft.AddDefaultBinding(InputControlType.LeftStickLeft);
            inputActions.MoveRight.AddDefaultBinding(InputControlType.LeftStickRight);
            inputActions.MoveUp.AddDefaultBinding(InputControlType.DPadUp);
            inputActions.MoveDown.AddDefaultBinding(InputControlType.DPadDown);
            inputActions.MoveLeft.AddDefaultBinding(InputControlType.DPadLeft);
            inputActions.MoveRight.AddDefaultBinding(InputControlType.DPadRight);

            // Right stick drives Aim.
            inputActions.AimUp.AddDefaultBinding(InputControlType.RightStickUp);
            inputActions.AimDown.AddDefaultBinding(InputControlType.RightStickDown);
            inputActions.AimLeft.AddDefaultBinding(InputControlType.RightStickLeft);
            inputActions.AimRight.AddDefaultBinding(InputControlType.RightStickRight);

            inputActions.Start.AddDefaultBinding(InputControlType.Start);
            inputActions.Select.AddDefaultBinding(InputControlType.Back);

            return inputActions;
        }
        /// <summary>
        /// Gamepad and keyboard bindings on one set, typed gamepadKeyboard; GamepadManager builds
        /// it only for a single player allowed both device kinds. Its bindings repeat those of
        /// CreateGamePad and CreateKeyboard, so changing either factory does not change this one.
        /// </summary>
        public static InputActions CreateGamePadAndKeyboard()
        {
            InputActions inputActions = new InputActions() {
                type = InputActionsType.gamepadKeyboard
            };


            // Gamepad bindings first, the same as CreateGamePad.
            inputActions.Action1.AddDefaultBinding(InputControlType.Action1);
            inputActions.Action2.AddDefaultBinding(InputControlType.Action2);
            inputActions.Action3.AddDefaultBinding(InputControlType.Action3);
            inputActions.Action4.AddDefaultBinding(InputControlType.Action4);
            inputActions.ActionRB.AddDefaultBinding(InputControlType.RightBumper);
            inputActions.ActionRT.AddDefaultBinding(InputControlType.RightTrigger);
            inputActions.ActionLB.AddDefaultBinding(InputControlType.LeftBumper);
            inputActions.ActionLT.AddDefaultBinding(InputControlType.LeftTrigger);

            inputActions.MoveUp.AddDefaultBinding(InputControlType.LeftStickUp);
            inputActions.MoveDown.AddDefaultBinding(InputControlType.LeftStickDown);
            inputActions.MoveLeft.AddDefaultBinding(InputControlType.LeftStickLeft);
            inputActions.MoveRight.AddDefaultBinding(InputControlType.LeftStickRight);
            inputActions.MoveUp.AddDefaultBinding(InputControlType.DPadUp);
            inputActions.MoveDown.AddDefaultBinding(InputControlType.DPadDown);
            inputActions.MoveLeft.AddDefaultBinding(InputControlType.DPadLeft);
            inputActions.MoveRight.AddDefaultBinding(InputControlType.DPadRight);

            inputActions.AimUp.AddDefaultBinding(InputControlType.RightStickUp);
            inputActions.AimDown.AddDefaultBinding(InputControlType.RightStickDown);
            inputActions.AimLeft.AddDefaultBinding(InputControlType.RightStickLeft);
            inputActions.AimRight.AddDefaultBinding(InputControlType.RightStickRight);

            inputActions.Start.AddDefaultBinding(InputControlType.Start);
            inputActions.Select.AddDefaultBinding(InputControlType.Back);

            // Then the keyboard and mouse bindings of CreateKeyboard, so each action answers to
            // either device.
            inputActions.Action1.AddDefaultBinding(Key.Space);
            inputActions.Action2.AddDefaultBinding(Mouse.LeftButton);
            inputActions.Action3.AddDefaultBinding(Mouse.RightButton);
            inputActions.Action4.AddDefaultBinding(Mouse.MiddleButton);
            inputActions.ActionRB.AddDefaultBinding(Key.E);
            inputActions.ActionRT.AddDefaultBinding(Key.X);
            inputActions.ActionLB.AddDefaultBinding(Key.Q);
            inputActions.ActionLT.AddDefaultBinding(Key.Z);

            inputActions.MoveUp.AddDefaultBinding(Key.UpArrow);
            inputActions.MoveDown.AddDefaultBinding(Key.DownArrow);
            inputActions.MoveLeft.AddDefaultBinding(Key.LeftArrow);
            inputActions.MoveRight.AddDefaultBinding(Key.RightArrow);
            inputActions.MoveUp.AddDefaultBinding(Key.W);
            inputActions.MoveDown.AddDefaultBinding(Key.S);
            inputActions.MoveLeft.AddDefaultBinding(Key.A);
            inputActions.MoveRight.AddDefaultBinding(Key.D);

            inputActions.AimUp.AddDefaultBinding(Mouse.PositiveY);
            inputActions.AimDown.AddDefaultBinding(Mouse.NegativeY);
            inputActions.AimLeft.AddDefaultBinding(Mouse.NegativeX);
            inputActions.AimRight.AddDefaultBinding(Mouse.PositiveX);

            inputActions.Start.AddDefaultBinding(Key.Escape);
            inputActions.Select.AddDefaultBinding(Key.Return);

            return inputActions;
        }
    }
}
