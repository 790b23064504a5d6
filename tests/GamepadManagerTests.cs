/*
 * Tests GamepadManager on its own. Make builds one in a fresh scene with the given player cap, and
 * Press gives each input a clean press. The result is read back through GetInputActions by player
 * number from 1. The tests cover the joining order, a pad taking the keyboard's slot, a detached
 * pad freeing its slot, and a one-player set that keyboard and pads share.
 */
using System.Linq;
using InControl;
using UnityEngine;
using Game;
using Xunit;
using static Tests.BaseUtilityTests;

namespace Tests
{
    public class GamepadManagerTests
    {
        /// <summary>
        /// Shared by all the tests, so that each slot's Device can be compared with them by
        /// reference.
        /// </summary>
        static readonly InputDevice pad1 = new InputDevice("pad1"), pad2 = new InputDevice("pad2"),
            pad3 = new InputDevice("pad3"), pad4 = new InputDevice("pad4");

        static GamepadManager Make(int maxPlayers)
        {
            GamepadManager manager = null;
            Engine.Load(() => {
                manager = new GameObject("Managers").AddComponent<GamepadManager>();
                manager.maxPlayers = maxPlayers;
            });
            return manager;
        }

        /// <summary>
        /// A press in a frame of its own, after a frame with nothing held.
        /// </summary>
        static void Press(object control)
        {
            Frames(1);
            Frames(1, control);
        }

        [Fact]
        public void KeyboardAndPadsJoinOnceEachUntilTheSetIsFull()
        {
            GamepadManager manager = Make(4);
            Press(Key.Space);
            // A second Space does not add a second keyboard player.
            Press(Key.Space);
            Assert.Equal(InputActionsType.keyboard, manager.GetInputActions(1).type);
            Assert.Null(manager.GetInputActions(2));

            // A pad takes the keyboard's slot; the keyboard then joins again in the next one.
            Press((pad1, InputControlType.Action1));
            Assert.Equal(pad1, manager.GetInputActions(1).Device);
            // Any keyboard press, here RightArrow, joins the keyboard again. A stick move from a
            // pad that has already joined adds no one.
            Press(Key.RightArrow);
            Press((pad1, InputControlType.LeftStickLeft));
            Assert.Equal(InputActionsType.keyboard, manager.GetInputActions(2).type);
            Assert.Null(manager.GetInputActions(3));

            // Each new pad takes the keyboard's slot again, so a full set leaves the keyboard out.
            Press((pad2, InputControlType.Action2));
            Press((pad3, InputControlType.Action3));
            Press((pad4, InputControlType.Action4));
            Press(Key.Space);
            Assert.Equal(new[] { pad1, pad2, pad3, pad4 }, new[] { 1, 2, 3, 4 }.Select(n => manager.GetInputActions(n).Device));
            // Numbers outside 1 to maxPlayers give null.
            Assert.Null(manager.GetInputActions(0));
            Assert.Null(manager.GetInputActions(5));
        }

        [Fact]
        public void DetachedPadFreesItsSlotAndCanJoinAgain()
        {
            GamepadManager manager = Make(4);
            Press((pad1, InputControlType.Action1));
            Press((pad2, InputControlType.Action1));
            // A detach frees the slot at once, with no frame stepped. The other pad keeps slot 2.
            InControl.InputManager.DetachDevice(pad1);
            Assert.Null(manager.GetInputActions(1));
            Assert.Equal(pad2, manager.GetInputActions(2).Device);

            Press((pad1, InputControlType.Action1));
            Assert.Equal(pad1, manager.GetInputActions(1).Device);
        }

        [Fact]
        public void OnePlayerTakesKeyboardAndPadsWithNoJoin()
        {
            GamepadManager manager = Make(1);
            // With a cap of one, slot 1 is filled before any press, and presses change nothing.
            Assert.Equal(InputActionsType.gamepadKeyboard, manager.GetInputActions(1).type);
            Press(Key.Space);
            Press((pad1, InputControlType.Action1));
            Assert.Equal(InputActionsType.gamepadKeyboard, manager.GetInputActions(1).type);
            Assert.Null(manager.GetInputActions(2));
        }
    }
}
