// Stand-in for Unity: UnityEngine.SceneManagement. The host registers a builder for each scene in
// build order (index 0 first); a load takes effect at the start of the next frame, destroying the
// loaded scene's objects (their OnDestroy runs) and building the new one.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        private static readonly List<(string name, Action build)> builds = new List<(string, Action)>();
        private static Scene active = new Scene { buildIndex = -1 };
        private static int pending = -1;

        /// <summary>Host side: adds a scene to the build list.</summary>
        public static void Register(string name, Action build)
        {
            builds.RemoveAll(b => b.name == name);
            builds.Add((name, build));
        }

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => LoadScene(builds.FindIndex(b => b.name == sceneName));

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= builds.Count)
                throw new ArgumentException("Scene is not in the build list: " + sceneBuildIndex);
            pending = sceneBuildIndex;
        }

        internal static void LoadPending()
        {
            if (pending < 0) return;
            int index = pending;
            pending = -1;
            PlayerLoop.Unload();
            active = new Scene { name = builds[index].name, buildIndex = index };
            Recorder.Add("scene: " + active.name);
            builds[index].build();
        }
    }
}
