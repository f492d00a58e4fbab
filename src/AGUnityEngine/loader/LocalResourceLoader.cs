/*
 * Starts a Unity scene load and returns a future that the load's completed event finishes; the
 * shared instance is built on first use.
 */
using SynoRel.concurrent;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace AGUnityEngine.loader
{
    /// <summary>
    /// Loads scenes from the local build.
    /// </summary>
    public class LocalResourceLoader
    {
        private static LocalResourceLoader _instance;

        public static LocalResourceLoader instance
        {
            get { return _instance ?? (_instance = new LocalResourceLoader()); }
        }

        /// <summary>
        /// Succeeds with true once the scene has loaded.
        /// </summary>
        public FutureWithProgress<bool> loadSceneAsync(string name, LoadSceneMode mode)
        {
            FutureWithProgress<bool> future = new FutureWithProgress<bool>();
            AsyncOperation operation = SceneManager.LoadSceneAsync(name, mode);
            // Progress is copied from the finished operation before success, so success handlers
            // can already read it.
            operation.completed += done =>
            {
                future.progress = done.progress;
                future.success(true);
            };
            return future;
        }
    }
}
