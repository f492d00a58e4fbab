// Stand-in for the Unity player loop, Time and Input. Engine is not Unity's API: the console
// player (stubs/UnityPlayer) and the tests drive the game with it.
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Runs the frames that Unity would run.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// One frame: pending scene loads, then Start for new components, then FixedUpdate and
        /// Update for every started component whose object is still alive.
        /// </summary>
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            SceneManager.loadPending();
            foreach (Component component in components())
            {
                if (!component.started && !component.gameObject.destroyed)
                {
                    component.started = true;
                    component.send("Start");
                }
            }
            send("FixedUpdate");
            send("Update");
            Input.endFrame();
        }

        /// <summary>
        /// Tells every component that the application was paused or resumed.
        /// </summary>
        public static void Pause(bool paused)
        {
            send("OnApplicationPause", paused);
        }

        /// <summary>
        /// Presses or lifts the touch that Input reports in the next frame.
        /// </summary>
        public static void Touch(bool down)
        {
            Input.touch(down);
        }

        private static void send(string message, params object[] args)
        {
            foreach (Component component in components())
            {
                if (component.started && !component.gameObject.destroyed)
                {
                    component.send(message, args);
                }
            }
        }

        private static List<Component> components()
        {
            List<Component> all = new List<Component>();
            foreach (GameObject go in GameObject.live.ToArray())
            {
                all.AddRange(go.components);
            }
            return all;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Seconds since the first frame.
        /// </summary>
        public static float time { get; internal set; }

        /// <summary>
        /// Every frame lasts a fiftieth of a second.
        /// </summary>
        public static float deltaTime
        {
            get { return 0.02f; }
        }
    }

    /// <summary>
    /// The touch, read as the mouse button.
    /// </summary>
    public static class Input
    {
        private static bool held;
        private static bool down;
        private static bool up;

        public static bool GetMouseButtonDown(int button)
        {
            return down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return up;
        }

        internal static void touch(bool press)
        {
            if (press != held)
            {
                held = press;
                down = press;
                up = !press;
            }
        }

        internal static void endFrame()
        {
            down = false;
            up = false;
        }
    }
}
