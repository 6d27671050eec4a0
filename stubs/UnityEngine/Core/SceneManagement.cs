// Engine stand-in: SceneManager. LoadScene (by name or build index) swaps at the end of the frame: the
// scene's objects are destroyed and the builder the host registered for that scene runs. An unknown scene
// is logged and nothing changes.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static readonly List<KeyValuePair<Scene, Action>> registered = new List<KeyValuePair<Scene, Action>>();
        static Scene active = new Scene { name = "", buildIndex = -1 };
        static int pending = -1;
        internal static int loads;

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string sceneName) { Request(registered.FindIndex(s => s.Key.name == sceneName), sceneName); }
        public static void LoadScene(int sceneBuildIndex) { Request(registered.FindIndex(s => s.Key.buildIndex == sceneBuildIndex), "#" + sceneBuildIndex); }

        static void Request(int index, string what)
        {
            if (index < 0)
                Debug.LogError("no scene registered as " + what + ", so none loaded");
            else
                pending = index;
        }

        internal static void SwapIfPending()
        {
            if (pending < 0)
                return;
            int index = pending;
            pending = -1;
            LoadNow(index);
        }

        internal static void LoadNow(int index)
        {
            World.Clear(true);
            loads++;
            active = registered[index].Key;
            Time.LevelLoaded();
            World.Build(registered[index].Value);
        }

        internal static void Reset()
        {
            registered.Clear();
            active = new Scene { name = "", buildIndex = -1 };
            pending = -1;
        }
    }
}
