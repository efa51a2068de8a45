// Stand-in for the Unity engine's scene loading, which these machines lack. Scene files are not
// written: the host registers a builder for each scene by name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        // Drops all but the DontDestroyOnLoad objects, builds the scene and wakes what it holds.
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject go in GameObject.all.ToArray())
                if (!go.kept)
                    Object.Destroy(go);
            scenes[sceneName]();
            Engine.Awake();
        }
    }
}
