// A stand-in for the Unity engine's scene loading, which these machines lack. Builders is the
// engine's own part: the example registers each scene's builder by name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();

        /// <summary>
        /// The current scene's objects and coroutines go, and the scene of that name is built.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.scene = new List<GameObject>();
            Engine.waiting.Clear();
            Builders[sceneName]();
        }
    }
}
