using System;
using System.Collections.Generic;
using AGUnityEngine.UI;
using UnityEngine;

namespace AGUnityEngine
{
    /// <summary>
    /// Loads the UI root and its panels, and attaches each panel's model to its loaded panel. The
    /// prefabs are art that is not here, so a loaded panel is a blank placeholder object named by
    /// the last part of its path.
    /// </summary>
    public class UIController
    {
        private static UIController _instance;

        private GameObject root;
        private readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();
        private readonly Dictionary<string, UIPanelElement> attached = new Dictionary<string, UIPanelElement>();

        public static UIController instance
        {
            get { return _instance ?? (_instance = new UIController()); }
        }

        /// <summary>
        /// The attached panels by name, for the view side.
        /// </summary>
        public IReadOnlyDictionary<string, UIPanelElement> attachedPanels
        {
            get { return attached; }
        }

        public void loadRoot(string path)
        {
            root = placeholder(path);
        }

        public void loadPanel(string path)
        {
            if (root == null)
                throw new InvalidOperationException("Load the UI root before the panel " + path);

            GameObject panel = placeholder(path);
            loaded[panel.name] = panel;
        }

        public void attachUI(string name, UIPanelElement panel)
        {
            if (!loaded.ContainsKey(name))
                throw new InvalidOperationException("No panel loaded under the name " + name);

            attached[name] = panel;
        }

        private static GameObject placeholder(string path)
        {
            GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
            UnityEngine.Object.DontDestroyOnLoad(go);
            return go;
        }
    }
}
