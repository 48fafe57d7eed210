// Stand-in for UnityEngine.SceneManagement. Scene files are not written: loading a scene at the end of
// the frame destroys every root object not kept by DontDestroyOnLoad, makes the scene active and raises
// sceneLoaded, where the host builds that scene's objects; then they wake as a loaded scene's do.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal string sceneName;
        public float progress;
        public bool isDone;
        public bool allowSceneActivation = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;
        static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
        public static event System.Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation { sceneName = sceneName };
            loading.Add(op);
            return op;
        }

        internal static void ResetScenes() { active = new Scene { name = "" }; loading.Clear(); }

        // At the end of each frame: background loads advance to 0.9, and a load that may activate runs.
        internal static void EndOfFrame()
        {
            foreach (var op in loading.ToList())
            {
                if (op.progress < 0.9f) op.progress = op.progress + 0.1f >= 0.89f ? 0.9f : op.progress + 0.1f;
                else if (op.allowSceneActivation && Engine.pendingScene == null)
                {
                    loading.Remove(op);
                    Load(op.sceneName);
                    op.progress = 1;
                    op.isDone = true;
                }
            }
            if (Engine.pendingScene != null) Load(Engine.pendingScene);
        }

        static void Load(string sceneName)
        {
            Engine.pendingScene = null;
            foreach (var root in Engine.objects.Where(o => o.transform.parent == null && !o.keepOnLoad).ToList())
                Engine.DestroyNow(root);
            active = new Scene { name = sceneName };
            Engine.deferActivation = true;
            try { sceneLoaded?.Invoke(active, LoadSceneMode.Single); }
            finally { Engine.deferActivation = false; }
            Engine.ActivateLoaded();
        }
    }
}
