/*
 * Plays the whole game through Program. Each command returns a state text that the tests search
 * for the started flag, the shown panels, the pause button, each player's status, position,
 * animation number and friend count, and the friends' and doors' lists. Commands are button clicks
 * written as "click Panel.Button", single inputs, counts of frames with held inputs, and "unplug
 * n". Level and Quick give direct access to positions, managers and time for the checks the text
 * does not carry. Each test begins with Program.Start or Program.Run.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Game;
using Example;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The game's jobs, played through the start's scene and commands.
    /// </summary>
    public class GameTests
    {
        /// <summary>
        /// A const so that InlineData attributes can also use it.
        /// </summary>
        const string Play = "click MainMenuPanel.Play";

        /// <summary>
        /// Returns the state after the last command, or the state from Start when no command is
        /// given.
        /// </summary>
        static string Run(params string[] commands)
        {
            string state = Program.Start(new string[0]);
            foreach (string command in commands) {
                state = Program.Command(command);
            }
            return state;
        }

        /// <summary>
        /// Player numbers start at 1, while Level.players is indexed from 0.
        /// </summary>
        static Vector3 Position(int player) => Level.players[player - 1].transform.position;

        [Fact]
        public void StartShowsOnlyTheMainMenuWithTimeFrozen()
        {
            string state = Run();
            Assert.Contains("not started panels=[MainMenu] pause button off", state);
            Assert.Equal(0, Quick.DeltaTime);
            // A click on a button that is not on gives an error text instead of the state.
            Assert.Equal("PauseButton is not on", Program.Command("click PauseButton.Press"));
        }

        [Fact]
        public void PlayStartsTheGameAndShowsThePauseButton()
        {
            Assert.Contains("started panels=[] pause button on", Run(Play, "20"));
            // After Play, the time step equals one engine frame, where before it was 0.
            Assert.Equal(Engine.Step, Quick.DeltaTime);
        }

        [Fact]
        public void SpaceJoinsTheKeyboardAsPlayerOneAndWakesIt()
        {
            string state = Run(Play, "Space");
            Assert.Contains("P1 playing", state);
            Assert.Contains("P2 waiting", state);
        }

        [Fact]
        public void ArrowsAndWasdRunAndSpaceJumpsOnlyWhileStanding()
        {
            // Twenty frames of LeftArrow take player one from 0 to x -1.33 and flip it. Twenty
            // frames of D bring it back to -0.07, so both key sets drive the same player.
            Assert.Contains("P1 playing (-1.33,0.50) anim=1 flipped", Run(Play, "Space", "20 LeftArrow"));
            Assert.Contains("P1 playing (-0.07,0.50) anim=1 friends", Program.Command("20 D"));
            Program.Command("Space");
            Assert.Contains("anim=2", Program.Command("20"));
            Assert.True(Position(1).y > 1);
            // This Space comes while the player is still in the air, so it does not jump again.
            // Twenty-five frames later the player is back at y 0.50 with animation 0.
            Program.Command("Space");
            Assert.Contains(",0.50) anim=0 friends=0 | P2", Program.Command("25"));
        }

        [Fact]
        public void TouchedFriendsAreCarriedAndCounted()
        {
            // Eighty frames of running right reach and carry the first two friends.
            Assert.Contains("friends=2 | P2 waiting (0.00,0.50) anim=0 friends=0 | friends: carried/0 carried/0 free/0 ",
                Run(Play, "Space", "80 RightArrow"));
        }

        [Fact]
        public void SpikeCostsAFriendOrEndsTheRunAndDefeatRestartKeepsManagers()
        {
            // pad1 joins first and so takes player one, and Space then joins the keyboard as
            // player two. After 130 frames the pad player has one friend and is invulnerable, the
            // first friend sits free near x 7.3, and 60 frames later the invulnerability is gone.
            string state = Run(Play, "pad1.Action1", "Space", "130 pad1.LeftStickRight");
            Assert.Contains("friends=1 invulnerable | P2", state);
            Assert.Contains("friends: free/3 carried/0 free/0", state);
            Assert.InRange(Level.friends[0].transform.position.x, 7.2f, 7.4f);
            Assert.Contains("friends=1 | P2", Program.Command("60"));

            // The keyboard player meets the spike with no friends, which shows Defeat and
            // animation 3.
            state = Program.Command("130 RightArrow");
            Assert.Contains("panels=[Defeat]", state);
            Assert.Contains("P2 playing (7.28,0.50) anim=3 friends=0", state);

            // The same manager instances and pad assignment survive the Defeat restart. A new Play
            // and Space join the keyboard as player two again.
            GamepadManager gamepads = GamepadManager.Instance;
            Game.InputManager input = Quick.InputManager;
            state = Program.Command("click DefeatPanel.Restart");
            Assert.Contains("not started panels=[MainMenu] pause button off | P1 waiting (0.00,0.50)", state);
            Assert.Same(gamepads, GamepadManager.Instance);
            Assert.Same(input, Quick.InputManager);
            Assert.Equal("pad1", gamepads.GetInputActions(1).Device.Name);
            Assert.Contains("P2 playing", Program.Command(Play) + Program.Command("Space"));
        }

        [Fact]
        public void DoorsTakeTheFriendsTheyNeedOrEndTheRun()
        {
            // At 229 frames the pad player holds four friends and both doors are listed with 1 and
            // 2. Forty more frames give up one friend and remove the first door.
            string state = Run(Play, "pad1.Action1", "Space", "229 pad1.LeftStickRight");
            Assert.Contains("friends=4", state);
            Assert.Contains("doors: 1 2", state);
            state = Program.Command("40 pad1.LeftStickRight");
            Assert.Contains("friends=3", state);
            Assert.Contains("doors: gone 2", state);

            Program.Command("95 RightArrow");
            // The keyboard player, with no friends, ends the run at the second door, near x 20.
            state = Program.Command("200 Space RightArrow");
            Assert.Contains("panels=[Defeat]", state);
            Assert.Contains("anim=3 friends=0", state);
            Assert.InRange(Position(2).x, 20, 20.5f);
            Program.Command("click DefeatPanel.Exit");
            Assert.True(Engine.HasQuit);
        }

        [Fact]
        public void GoalShowsVictoryThenRestartsOrExits()
        {
            // 360 frames of running right reach the goal. The second Run shows that a full replay
            // after Restart can win again.
            Assert.Contains("panels=[Victory]", Run(Play, "Space", "360 RightArrow"));
            Assert.Contains("not started panels=[MainMenu]", Program.Command("click VictoryPanel.Restart"));
            Assert.Contains("panels=[Victory]", Run(Play, "Space", "360 RightArrow"));
            Program.Command("click VictoryPanel.Exit");
            Assert.True(Engine.HasQuit);
        }

        [Fact]
        public void FriendsTakeAControllerAndAnimateOnceTheGameStarts()
        {
            Run();
            // Every friend's animator takes one of the controllers from the config before Play.
            Assert.All(Level.friends, f => Assert.Contains(f.GetComponent<Animator>().runtimeAnimatorController, Quick.Config.animations));
            Level.friends[0].dead = true;
            // The friend marked dead drops out of the list. The number after each slash stays 0
            // until Play, when the first listed friend shows 3.
            Assert.Contains("friends: free/0 free/0", Program.Command("5"));
            Assert.Contains("friends: free/3 free/0", Program.Command(Play));
        }

        [Fact]
        public void PauseButtonOpensThePausePanelAndContinueClosesIt()
        {
            Assert.Contains("panels=[Pause]", Run(Play, "click PauseButton.Press"));
            Program.Command("click PausePanel.Continue");
            Assert.Contains("panels=[] pause button on", Program.Command("20"));
            Program.Command("click PauseButton.Press");
            Assert.Contains("not started panels=[MainMenu]", Program.Command("click PausePanel.Restart"));
        }

        [Theory]
        [InlineData("click MainMenuPanel.Exit")]
        [InlineData(Play + "\nclick PauseButton.Press\nclick PausePanel.Exit")]
        public void ExitEndsTheProgram(string commands)
        {
            // Program.Run reads commands from the reader until Exit, so the two trailing Space
            // lines get no answer. The output has one line per command up to Exit plus one more.
            StringWriter output = new StringWriter();
            Program.Run(new string[0], new StringReader(commands + "\nSpace\nSpace"), output);
            Assert.Equal(commands.Split('\n').Length + 1, output.ToString().Trim().Split('\n').Length);
        }

        [Theory]
        [InlineData("MainMenuPanel", "")]
        [InlineData("PausePanel", Play + "|click PauseButton.Press")]
        [InlineData("DefeatPanel", Play + "|pad1.Action1|Space|130 pad1.LeftStickRight|130 RightArrow")]
        [InlineData("VictoryPanel", Play + "|Space|360 RightArrow")]
        public void ClickPanelOnlyMarksTheClickAndHidePanelHides(string panel, string setup)
        {
            // The setup commands are joined with '|' in the attribute. RemoveEmptyEntries turns
            // the empty setup into no commands at all.
            Run(setup.Split('|', System.StringSplitOptions.RemoveEmptyEntries));
            Quick.InputManager.uiClicked = false;
            string state = Program.Command("click " + panel + ".ClickPanel");
            Assert.True(Quick.InputManager.uiClicked);
            // ClickPanel marks the click but leaves the panel shown. HidePanel marks it too, and
            // the panel has gone after 20 frames.
            Assert.Contains(panel.Replace("Panel", ""), state);

            Quick.InputManager.uiClicked = false;
            Program.Command("click " + panel + ".HidePanel");
            Assert.True(Quick.InputManager.uiClicked);
            Assert.Contains("panels=[]", Program.Command("20"));
        }

        [Fact]
        public void PadsJoinTakingTheKeyboardsSlotAndUnpluggingFreesIt()
        {
            Assert.Contains("P1 playing", Run(Play, "Space"));
            // pad1 takes the keyboard's slot 1, so it becomes player one. Twenty frames of its
            // stick to the right move that player to x 1.33.
            Program.Command("pad1.Action1");
            Assert.Equal("pad1", GamepadManager.Instance.GetInputActions(1).Device.Name);
            Program.Command("20 pad1.LeftStickRight");
            Assert.Equal(1.33f, Position(1).x, 2);
            Assert.Contains("P2 playing", Program.Command("pad2.Action1"));

            // Unplugging empties slot 1. pad1 rejoins there and moves the same player from 1.33
            // back to 0.07.
            Program.Command("unplug 1");
            Assert.Null(GamepadManager.Instance.GetInputActions(1));
            Program.Command("pad1.Action1");
            Program.Command("20 pad1.LeftStickLeft");
            Assert.Equal(0.07f, Position(1).x, 2);
        }

        [Fact]
        public void OnePlayerIsDrivenByKeyboardAndPadsWithNoJoin()
        {
            // With one player, the keyboard and pads both drive player one with no join. Another
            // pad's Action1 leaves player two waiting.
            Program.Start(new[] { "--players", "1" });
            Program.Command(Play);
            Assert.Contains("P1 playing", Program.Command("Space"));
            Program.Command("20 RightArrow");
            Program.Command("20 pad1.LeftStickLeft");
            Assert.Equal(0.07f, Position(1).x, 2);
            Assert.Contains("P2 waiting", Program.Command("pad2.Action1"));
        }
    }
}
