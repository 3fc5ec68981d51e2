// Stand-in for UnityEngine.SceneManagement: loads the scenes the host registers by build index.
// A load replaces every object not kept with DontDestroyOnLoad, at the end of the frame.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static Scene active = new Scene { buildIndex = -1, name = "" };
        static readonly List<AsyncOperation> queue = new List<AsyncOperation>();
        internal static float loadedAt;

        public static Scene GetActiveScene() { return active; }

        internal static void reset() { queue.Clear(); active = new Scene { buildIndex = -1, name = "" }; loadedAt = 0f; }

        public static void LoadScene(int sceneBuildIndex) { queue.Add(new AsyncOperation(sceneBuildIndex)); }
        public static void LoadScene(string sceneName) { LoadScene(indexOf(sceneName)); }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var op = new AsyncOperation(sceneBuildIndex);
            queue.Add(op);
            return op;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(indexOf(sceneName)); }

        /// <summary>
        /// An unknown name throws InvalidOperationException from First here. Unity logs an error
        /// and loads nothing.
        /// </summary>
        static int indexOf(string name) { return EngineLoop.scenes.First(s => s.Value.Key == name).Key; }

        /// <summary>Loads are taken in order; one whose activation is held holds those behind it.</summary>
        internal static void processLoads()
        {
            while (queue.Count > 0)
            {
                var op = queue[0];
                if (!op.allowSceneActivation) { op.progress = 0.9f; return; }
                queue.RemoveAt(0);
                loadNow(op.sceneIndex);
                op.progress = 1f;
                op.isDone = true;
            }
        }

        internal static void loadNow(int index)
        {
            foreach (var root in GameObject.roots.ToArray())
                if (!root.persistent && !root.isPrefab) EngineLoop.destroyNow(root);
            var scene = EngineLoop.scenes[index];
            active = new Scene { buildIndex = index, name = scene.Key };
            loadedAt = Time.time;
            EngineLoop.Build(scene.Value);
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal int sceneIndex;
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        /// <summary>
        /// Ignored: loads run strictly in queue order here, while Unity uses priority to order
        /// async operations.
        /// </summary>
        public int priority;
        internal AsyncOperation(int sceneIndex) { this.sceneIndex = sceneIndex; }
        protected AsyncOperation() { }
    }
}
