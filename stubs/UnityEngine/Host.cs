// The stand-in's own host side, not part of Unity: it plays the Unity player's part for the example
// and the tests. It launches the game, loads a scene that a callback builds, steps frames, feeds
// input, and lists the scene's objects and the saved game.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class Host
    {
        internal static string[] scenes = new string[0];
        internal static Action quit;
        static Action<int> build;
        static int pending = -1;
        static readonly HashSet<string> pressed = new HashSet<string>();
        static Touch[] touch = new Touch[0];
        static Action tap;

        public static int loadedLevel { get; private set; }

        // Starts the game as a launch on a phone does: a fresh clock, the saved game kept in the
        // named file (in memory when null), Random seeded, then the first scene of the build order.
        public static void Launch(string[] sceneNames, Action<int> builder, Action onQuit, string savedGame, int seed)
        {
            scenes = sceneNames;
            build = builder;
            quit = onQuit;
            Engine.Reset();
            Physics.Reset();
            Input.held.Clear();
            Input.wasHeld.Clear();
            Debug.errors.Clear();
            Handheld.vibrations = 0;
            PlayerPrefs.Open(savedGame);
            Random.InitState(seed);
            Load(0);
        }

        internal static void Request(int index) => pending = index;

        // Objects not kept by DontDestroyOnLoad go; the new scene is built, woken, and every
        // behaviour is told OnLevelWasLoaded.
        public static void Load(int index)
        {
            pending = -1;
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (!go.Root().kept)
                {
                    go.destroyed = true;
                    GameObject.all.Remove(go);
                }
            }
            Engine.building = true;
            try
            {
                build(index);
            }
            finally
            {
                Engine.building = false;
            }
            loadedLevel = index;
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (go.transform.parent == null && go.activeInHierarchy)
                {
                    Engine.Activate(go);
                }
            }
            foreach (MonoBehaviour b in Engine.Live())
            {
                Engine.Send(b, "OnLevelWasLoaded", index);
            }
        }

        // A button or key held for the next frame.
        public static void Press(string name) => pressed.Add(name);

        // One finger on the screen for the next frame.
        public static void Touch(Vector2 position) => touch = new[] { new Touch { position = position } };

        // A tap on a button, delivered in the next frame's Update phase as the EventSystem does:
        // after that frame's physics, ahead of the behaviours' Update.
        public static void Tap(Action button) => tap = button;

        public static void Step(float seconds = 1f / 60)
        {
            Input.wasHeld = Input.held;
            Input.held = new HashSet<string>(pressed);
            pressed.Clear();
            Input.touches = touch;
            touch = new Touch[0];
            Action button = tap;
            tap = null;
            Engine.Frame(seconds, button);
            if (pending >= 0)
            {
                Load(pending);
            }
        }

        // A prefab: an object kept out of the scene, for Instantiate to copy.
        public static GameObject Prefab(GameObject go)
        {
            go.asset = true;
            return go;
        }

        // The objects of the loaded scenes, prefabs left out.
        public static IEnumerable<GameObject> Objects => GameObject.all.Where(go => !go.Root().asset);

        public static IEnumerable<KeyValuePair<string, object>> SavedGame => PlayerPrefs.All;

        public static IReadOnlyList<string> Errors => Debug.errors;
    }
}
