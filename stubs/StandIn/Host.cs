// Engine stand-in, host side (not the engine's API): what the engine's editor and player do around the
// scripts. It lets the example host and the tests register and build scenes in code, mark prefabs, set
// input, screen and application state, and run frames.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace StandIn
{
    public static class Host
    {
        public const float FrameStep = 0.02f;

        /// <summary>A fresh engine: no objects, scenes, saved values, input or records; time at zero.</summary>
        public static void Reset(int seed = 1)
        {
            World.Clear(false);
            SceneManager.Reset();
            PlayerPrefs.DeleteAll();
            Time.Reset();
            Input.Reset();
            Records.Clear();
            SetScreen(1080, 1920, ScreenOrientation.Portrait);
            AudioListener.volume = 1f;
            UnityEngine.Random.InitState(seed);
        }

        public static void RegisterScene(string name, int buildIndex, Action builder)
        {
            SceneManager.registered.Add(new System.Collections.Generic.KeyValuePair<Scene, Action>(new Scene { name = name, buildIndex = buildIndex }, builder));
        }

        /// <summary>Loads a registered scene now, as the player does at start.</summary>
        public static void LoadScene(string name)
        {
            int index = SceneManager.registered.FindIndex(s => s.Key.name == name);
            if (index < 0)
                throw new ArgumentException("no scene registered as " + name);
            SceneManager.LoadNow(index);
        }

        /// <summary>Builds objects into the running scene: every script wakes once the builder is done.</summary>
        public static void Build(Action builder) { World.Build(builder); }

        /// <summary>Makes an object a prefab: the loop never runs it, Instantiate copies it.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            go.isPrefab = true;
            World.Objects.Remove(go);
            foreach (Transform child in go.GetComponentsInChildren<Transform>(true))
                World.Objects.Remove(child.gameObject);
            return go;
        }

        public static void Frame(float dt = FrameStep) { World.Frame(dt); }

        public static void Frames(int count, float dt = FrameStep)
        {
            for (int i = 0; i < count; i++)
                World.Frame(dt);
        }

        public static void PressKey(KeyCode key) { Input.Press(key); }
        public static void HoldKey(KeyCode key) { Input.Hold(key); }
        public static void ReleaseKey(KeyCode key) { Input.Release(key); }

        /// <summary>A tap for one frame: a touch at the point together with the left mouse button, as on a phone.</summary>
        public static void Tap(Vector2 screenPoint)
        {
            Input.mousePosition = screenPoint;
            Input.Press(KeyCode.Mouse0);
            Input.touches.Add(new Touch { fingerId = 0, position = screenPoint, phase = TouchPhase.Began });
            Input.clearTouchesAfterFrame = true;
        }

        /// <summary>A finger down at the point, or moved there when it is already down: a touch together with
        /// the left mouse button, held until ReleaseMouse.</summary>
        public static void HoldMouse(Vector2 screenPoint)
        {
            Input.mousePosition = screenPoint;
            Input.Hold(KeyCode.Mouse0);
            TouchPhase phase = Input.touches.Count > 0 ? TouchPhase.Moved : TouchPhase.Began;
            Input.touches.Clear();
            Input.touches.Add(new Touch { fingerId = 0, position = screenPoint, phase = phase });
        }

        /// <summary>Lifts the finger: the mouse-up and the ended touch are seen in the frame that follows.</summary>
        public static void ReleaseMouse()
        {
            Input.Release(KeyCode.Mouse0);
            Input.SetTouchPhase(TouchPhase.Ended);
            Input.clearTouchesAfterFrame = true;
        }

        public static void SetScreen(int width, int height, ScreenOrientation orientation)
        {
            Screen.width = width;
            Screen.height = height;
            Screen.orientation = orientation;
        }

        /// <summary>The application losing or gaining focus, or going to the background and back.</summary>
        public static void SetFocus(bool focus) { World.Broadcast("OnApplicationFocus", focus); }
        public static void SetPaused(bool paused) { World.Broadcast("OnApplicationPause", paused); }

        /// <summary>Scenes loaded so far: a change across a frame means that frame swapped the scene.</summary>
        public static int SceneLoads => SceneManager.loads;

        public static GameObject Find(string name) { return World.Objects.Find(go => go.name == name); }
    }
}
