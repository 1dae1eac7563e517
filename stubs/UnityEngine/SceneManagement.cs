// Stand-in for the Unity engine (plain: lets the code run, renders nothing): scenes built by host-registered builders.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    /// <summary>A loaded scene (or, from GetSceneByName of an unloaded name, an empty one).</summary>
    public struct Scene
    {
        readonly SceneData data;

        internal Scene(SceneData data)
        {
            this.data = data;
        }

        public string name
        {
            get { return data?.name; }
        }

        public bool isLoaded
        {
            get { return data != null && data.loaded; }
        }

        /// <summary>The scene's root objects in creation order.</summary>
        public GameObject[] GetRootGameObjects()
        {
            return Engine.RootsOf(data);
        }
    }

    /// <summary>
    /// Scenes are the builders registered with EngineHost.RegisterScene. A load asked for during
    /// a frame happens at the end of that frame; an async one finishes at the end of the frame
    /// (asked for from host code: of the next stepped frame). An unknown name logs an error
    /// (LoadSceneAsync then returns null).
    /// </summary>
    public class SceneManager
    {
        public static int sceneCountInBuildSettings
        {
            get { return Engine.buildorder.Count; }
        }

        public static int sceneCount
        {
            get { return Engine.scenes.FindAll(s => s.loaded).Count; }
        }

        public static Scene GetSceneAt(int index)
        {
            return new Scene(Engine.scenes.FindAll(s => s.loaded)[index]);
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Engine.RequestLoad(sceneName, mode, null);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation op = new AsyncOperation();
            return Engine.RequestLoad(sceneName, mode, op) ? op : null;
        }

        public static Scene GetSceneByName(string name)
        {
            foreach (SceneData s in Engine.scenes)
            {
                if (s.loaded && s.name == name) return new Scene(s);
            }
            return new Scene(null);
        }

        public static Scene GetActiveScene()
        {
            return new Scene(Engine.activescene);
        }
    }

    /// <summary>The registered scenes in registration order, as build paths.</summary>
    public static class SceneUtility
    {
        /// <summary>"Assets/&lt;name&gt;.unity"; empty when the index is out of range.</summary>
        public static string GetScenePathByBuildIndex(int buildIndex)
        {
            if (buildIndex < 0 || buildIndex >= Engine.buildorder.Count) return "";
            return "Assets/" + Engine.buildorder[buildIndex] + ".unity";
        }
    }
}
