// The level scene, built in code and wired as the inspector would wire it: private
// [SerializeField] fields are set by reflection, as the engine's loader does.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Game;

namespace Example
{
    /// <summary>
    /// Build refills these static lists, so Program reads players, their counters, friends and
    /// doors from them by index once the scene is built.
    /// </summary>
    public static class Level
    {
        /// <summary>
        /// Copied into GamepadManager's maxPlayers field. Program.Start sets it from --players
        /// before Engine.Load calls Build, but Build always makes two Player objects whatever its
        /// value.
        /// </summary>
        public static int maxPlayers = 4;
        public static readonly List<Player> players = new List<Player>();
        public static readonly List<Text> friendsTexts = new List<Text>();
        public static readonly List<Friend> friends = new List<Friend>();
        public static readonly List<Door> doors = new List<Door>();

        /// <summary>
        /// Managers first, since Player and Friend read Quick.Config in Awake; then the camera, the
        /// canvas and the level: players at x=0, friends, a spike, two doors and the goal.
        /// </summary>
        public static void Build()
        {
            // Build runs again on every Engine.Load and on each requested scene reload. The lists
            // are emptied first so that they don't keep components of removed objects ahead of the
            // new ones.
            players.Clear();
            friendsTexts.Clear();
            friends.Clear();
            doors.Clear();

            ConfigLevel config = ScriptableObject.CreateInstance<ConfigLevel>();
            config.animations = new List<RuntimeAnimatorController> {
                new RuntimeAnimatorController { name = "Blue" },
                new RuntimeAnimatorController { name = "Green" },
                new RuntimeAnimatorController { name = "Pink" }
            };
            GameObject level = new GameObject("Level");
            Set(level.AddComponent<LevelLogic>(), "config", config);
            UILogic ui = Set(level.AddComponent<UILogic>(), "config", ScriptableObject.CreateInstance<ConfigUI>());
            Set(level.AddComponent<AudioLogic>(), "config", ScriptableObject.CreateInstance<ConfigAudio>());
            Set(level.AddComponent<TextLogic>(), "config", ScriptableObject.CreateInstance<ConfigText>());

            GameObject managers = new GameObject("Managers");
            managers.AddComponent<Game.InputManager>();
            managers.AddComponent<SoundManager>();
            managers.AddComponent<StateManager>();
            Set(managers.AddComponent<GamepadManager>(), "maxPlayers", maxPlayers);

            GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
            GameObject canvas = new GameObject("Canvas");
            GameObject hud = Child("HUD", canvas);
            // The arguments after the target alternate field name and value. The inner Set returns
            // the Camera it wired, so cam receives that Camera.
            Set(ui, "cam", Set(camera.AddComponent<Camera>(), "orthographic", true),
                "canvas", canvas.AddComponent<Canvas>(),
                "hudGroup", hud,
                "pauseButton", Child("PauseButton", hud).AddComponent<PauseButton>(),
                "defeatPanel", Child("DefeatPanel", canvas).AddComponent<DefeatPanel>(),
                "mainMenuPanel", Child("MainMenuPanel", canvas).AddComponent<MainMenuPanel>(),
                "pausePanel", Child("PausePanel", canvas).AddComponent<PausePanel>(),
                "victoryPanel", Child("VictoryPanel", canvas).AddComponent<VictoryPanel>());

            // Centred at (12, -0.5) with size 80 by 1, the ground spans x from -28 to 52 and its
            // top is at y=0. It has no Rigidbody2D and isn't a trigger, so the engine's physics
            // treats it as a solid.
            GameObject ground = Place(new GameObject("Ground"), 12, -0.5f);
            ground.AddComponent<BoxCollider2D>().size = new Vector2(80, 1);
            for (int i = 1; i <= 2; i++) {
                GameObject player = Place(new GameObject("Player" + i), 0, 0.5f);
                player.AddComponent<SpriteRenderer>();
                player.AddComponent<Rigidbody2D>();
                player.AddComponent<BoxCollider2D>();
                // Player i gets friendsTexts[i - 1], so Player1 pairs with index 0 and both lists
                // stay aligned for Program.State.
                friendsTexts.Add(Child("Friends" + i, hud).AddComponent<Text>());
                players.Add(Set(player.AddComponent<Player>(), "playerNum", i, "friendsText", friendsTexts[i - 1],
                    "animator", player.AddComponent<Animator>()));
            }
            foreach (float x in new[] { 3f, 5f, 11f, 13f, 15f }) {
                GameObject friend = Trigger("Friend", x, 0.5f);
                friends.Add(Set(friend.AddComponent<Friend>(), "animator", friend.AddComponent<Animator>()));
            }
            Trigger("Spike", 8, 0.5f).AddComponent<Spike>();
            doors.Add(Set(Trigger("Door", 18, 2).AddComponent<Door>(), "needFriends", 1));
            doors.Add(Set(Trigger("Door", 21, 2).AddComponent<Door>(), "needFriends", 2));
            // Awake is held back until the whole scene is built, so fields set here by reflection
            // are in place before any Awake reads them.
            foreach (Door door in doors) {
                Set(door, "text", door.gameObject.AddComponent<TextMesh>());
            }
            Trigger("Goal", 25, 2).AddComponent<Goal>();
        }

        /// <summary>
        /// Names must alternate with values, and an odd count throws on the last name. GetField
        /// searches the static type T, which also finds public inherited fields such as playerNum.
        /// A name with no matching field makes GetField return null, and SetValue then throws.
        /// </summary>
        static T Set<T>(T target, params object[] fieldsAndValues)
        {
            for (int i = 0; i < fieldsAndValues.Length; i += 2) {
                typeof(T).GetField((string)fieldsAndValues[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .SetValue(target, fieldsAndValues[i + 1]);
            }
            return target;
        }

        static GameObject Child(string name, GameObject parent)
        {
            GameObject child = new GameObject(name);
            // The engine removes a parent's children along with it, and it keeps a child over a
            // reload when an ancestor is kept.
            child.transform.parent = parent.transform;
            return child;
        }

        static GameObject Place(GameObject go, float x, float y)
        {
            go.transform.position = new Vector3(x, y, 0);
            return go;
        }

        /// <summary>
        /// A tagged trigger standing on the ground, half a unit wide.
        /// </summary>
        static GameObject Trigger(string tag, float x, float height)
        {
            // Centring at height/2 puts the box's bottom at y=0, on top of the ground. A door at
            // x=18 with height 2 sits at (18, 1) and spans x 17.75 to 18.25 and y 0 to 2.
            GameObject go = Place(new GameObject(tag) { tag = tag }, x, height / 2);
            BoxCollider2D box = go.AddComponent<BoxCollider2D>();
            box.size = new Vector2(0.5f, height);
            box.isTrigger = true;
            return go;
        }
    }
}
