// The start: builds the level (Level.cs) with the engine stand-in and plays it from commands read
// one a line, printing the state after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using InControl;
using UnityEngine;
using Game;

namespace Example
{
    public static class Program
    {
        static readonly Dictionary<int, InputDevice> pads = new Dictionary<int, InputDevice>();

        public static void Main(string[] args)
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Run(args, Console.In, Console.Out);
        }

        /// <summary>
        /// Plays until the input ends or the game quits.
        /// </summary>
        public static void Run(string[] args, TextReader input, TextWriter output)
        {
            output.WriteLine(Start(args));
            string line;
            while (!Engine.HasQuit && (line = input.ReadLine()) != null) {
                output.WriteLine(Command(line));
            }
        }

        /// <summary>
        /// Builds the level and runs its first frame; `--players N` sets how many may join.
        /// Returns the state.
        /// </summary>
        public static string Start(string[] args)
        {
            int at = Array.IndexOf(args, "--players");
            Level.maxPlayers = at >= 0 ? int.Parse(args[at + 1]) : 4;
            pads.Clear();
            Engine.Load(Level.Build);
            Frames(1, new List<object>());
            return State();
        }

        /// <summary>
        /// Runs one command and returns the state, or what it has to say instead.
        /// </summary>
        public static string Command(string line)
        {
            return Execute(line) ?? State();
        }

        static string Execute(string line)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 2 && words[0] == "click") {
                return Click(words[1]);
            }
            if (words.Length == 2 && words[0] == "unplug" && int.TryParse(words[1], out int number)) {
                if (!pads.Remove(number, out InputDevice pad)) {
                    return "gamepad " + number + " is not plugged in";
                }
                InControl.InputManager.DetachDevice(pad);
                return null;
            }
            int frames = 1;
            bool counted = words.Length > 0 && int.TryParse(words[0], out frames);
            List<object> held = new List<object>();
            foreach (string word in words.Skip(counted ? 1 : 0)) {
                object control = Control(word);
                if (control == null) {
                    return "not a command: " + line;
                }
                held.Add(control);
            }
            Frames(counted ? frames : 1, held);
            return null;
        }

        /// <summary>
        /// A Key or Mouse name, or padK.Control for gamepad K, attached when first named.
        /// </summary>
        static object Control(string word)
        {
            if (Enum.TryParse(word, out Key key) && Enum.IsDefined(key)) {
                return key;
            }
            if (Enum.TryParse(word, out Mouse mouse) && Enum.IsDefined(mouse)) {
                return mouse;
            }
            Match match = Regex.Match(word, @"^pad(\d+)\.([A-Za-z]\w*)$");
            if (!match.Success || !Enum.TryParse(match.Groups[2].Value, out InputControlType control)) {
                return null;
            }
            int number = int.Parse(match.Groups[1].Value);
            if (!pads.ContainsKey(number)) {
                pads[number] = new InputDevice("pad" + number);
            }
            return (pads[number], control);
        }

        /// <summary>
        /// What a UI button wired to Component.Method does when clicked, in a frame of its own.
        /// </summary>
        static string Click(string handler)
        {
            string[] parts = handler.Split('.');
            Type type = typeof(Quick).Assembly.GetType("Game." + parts[0]);
            MethodInfo method = parts.Length == 2 ? type?.GetMethod(parts[1], Type.EmptyTypes) : null;
            if (method == null) {
                return "not a command: click " + handler;
            }
            UnityEngine.Object target = UnityEngine.Object.FindObjectsOfType(type).FirstOrDefault();
            if (target == null) {
                return parts[0] + " is not on";
            }
            method.Invoke(target, null);
            Frames(1, new List<object>());
            return null;
        }

        /// <summary>
        /// Runs frames with the controls held; what the last command held is released first.
        /// </summary>
        static void Frames(int count, List<object> held)
        {
            InControl.InputManager.SetHeld(new List<object>());
            for (int i = 0; i < count && !Engine.HasQuit; i++) {
                InControl.InputManager.SetHeld(held);
                Engine.Frame();
            }
        }

        static string State()
        {
            Type[] panels = { typeof(MainMenuPanel), typeof(PausePanel), typeof(DefeatPanel), typeof(VictoryPanel) };
            string state = string.Format("t={0:0.00} {1} panels=[{2}] pause button {3}", Time.time,
                Quick.State.gameStarted ? "started" : "not started",
                string.Join(",", panels.Where(On).Select(t => t.Name.Replace("Panel", ""))), On(typeof(PauseButton)) ? "on" : "off");
            for (int i = 0; i < Level.players.Count; i++) {
                Player player = Level.players[i];
                state += string.Format(" | P{0} {1} ({2:0.00},{3:0.00}) anim={4}{5} friends={6}{7}", i + 1,
                    player.playing ? "playing" : "waiting", player.transform.position.x, player.transform.position.y,
                    player.GetComponent<Animator>().GetInteger("AnimState"),
                    player.GetComponent<SpriteRenderer>().flipX ? " flipped" : "", Level.friendsTexts[i].text,
                    player.invulnerable ? " invulnerable" : "");
            }
            state += " | friends:" + string.Concat(Level.friends.Select(f =>
                (f.gameObject.activeSelf ? " free/" : " carried/") + f.GetComponent<Animator>().GetInteger("AnimState")));
            return state + " | doors:" + string.Concat(Level.doors.Select(d => d == null ? " gone" : " " + d.GetComponent<TextMesh>().text));
        }

        static bool On(Type type) => UnityEngine.Object.FindObjectsOfType(type).Length > 0;
    }
}
