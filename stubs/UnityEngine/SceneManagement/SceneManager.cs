// Stand-in for Unity's SceneManager: the host registers a builder for each scene, in build order;
// a load, at the end of the frame, destroys the old scene's objects and builds the new one.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<string> buildOrder = new List<string>();
        internal static string pending;
        internal static string active;

        public static void RegisterScene(string name, Action build)
        {
            if (!builders.ContainsKey(name))
                buildOrder.Add(name);
            builders[name] = build;
        }

        public static void LoadScene(string sceneName)
        {
            if (builders.ContainsKey(sceneName))
                pending = sceneName;
            else
                Debug.Log("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadScene(buildOrder[sceneBuildIndex]);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = active, buildIndex = buildOrder.IndexOf(active) };
        }
    }
}
