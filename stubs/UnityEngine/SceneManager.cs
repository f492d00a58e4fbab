// Stand-in for Unity's scene management: there are no scene files here, so loading a scene only
// clears the old scene's objects and raises sceneLoaded, where the player puts the new ones.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene active = new Scene { name = "Boot" };
        private static readonly List<AsyncOperation> pending = new List<AsyncOperation>();

        /// <summary>
        /// Raised once a scene has loaded: the place where the scene's objects are made.
        /// </summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            load(sceneName, LoadSceneMode.Single);
        }

        /// <summary>
        /// The scene loads at the start of the next frame.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation operation = new AsyncOperation(sceneName, mode);
            pending.Add(operation);
            return operation;
        }

        internal static void loadPending()
        {
            AsyncOperation[] operations = pending.ToArray();
            pending.Clear();
            foreach (AsyncOperation operation in operations)
            {
                load(operation.sceneName, operation.mode);
                operation.finish();
            }
        }

        /// <summary>
        /// A single-mode load destroys every object not kept by DontDestroyOnLoad and makes the
        /// scene the active one.
        /// </summary>
        private static void load(string sceneName, LoadSceneMode mode)
        {
            Scene scene = new Scene { name = sceneName };
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject go in GameObject.live.ToArray())
                {
                    if (!go.keptOnLoad)
                    {
                        go.destroy();
                    }
                }
                active = scene;
            }
            if (sceneLoaded != null)
            {
                sceneLoaded(scene, mode);
            }
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal readonly string sceneName;
        internal readonly LoadSceneMode mode;

        internal AsyncOperation(string sceneName, LoadSceneMode mode)
        {
            this.sceneName = sceneName;
            this.mode = mode;
        }

        public float progress { get; private set; }

        public event Action<AsyncOperation> completed;

        internal void finish()
        {
            progress = 1f;
            if (completed != null)
            {
                completed(this);
            }
        }
    }
}
