// Stand-in for the Unity engine, written for this project: scene loads and quitting. There are no
// scene files: when a scene switches, every object is destroyed and the scene's name is kept for
// the host, which builds the new scene itself. A load's progress climbs a tenth a frame and holds
// at 0.9 while allowSceneActivation is false; LoadLevel switches at the end of its frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>For the host: Quit was called.</summary>
        public static bool quitRequested { get; internal set; }

        public static void LoadLevel(string name)
        {
            LoadLevelAsync(name).tenths = 9;
        }

        public static AsyncOperation LoadLevelAsync(string sceneName)
        {
            AsyncOperation load = new AsyncOperation(sceneName);
            SceneManagement.SceneManager.loads.Add(load);
            return load;
        }

        public static void Quit() { quitRequested = true; }
    }

    public sealed class AsyncOperation
    {
        internal readonly string sceneName;
        internal int tenths;

        internal AsyncOperation(string sceneName) { this.sceneName = sceneName; }

        public bool allowSceneActivation { get; set; } = true;
        public float progress { get { return tenths / 10f; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();

        /// <summary>For the host: the scene last switched to, or null.</summary>
        public static string loadedSceneName { get; private set; }

        internal static void Reset()
        {
            loads.Clear();
            loadedSceneName = null;
        }

        internal static void Step()
        {
            foreach (AsyncOperation load in loads.ToArray())
            {
                if (load.tenths < 9 || load.allowSceneActivation)
                    load.tenths++;
                if (load.tenths == 10)
                {
                    Host.Clear();
                    loads.Clear();
                    loadedSceneName = load.sceneName;
                    return;
                }
            }
        }
    }
}
