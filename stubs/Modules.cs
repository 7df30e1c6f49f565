// Stand-in for Unity's UI, event system and scene modules.
using System;

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        static Scene active;
        static string next;
        /// <summary>
        /// Unity's sceneLoaded also passes a LoadSceneMode. This stub passes only the Scene.
        /// </summary>
        public static event Action<Scene> sceneLoaded;
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => next = sceneName;

        internal static void Apply()
        {
            if (next == null) return;
            foreach (var g in GameObject.live.ToArray()) if (!g.kept) Object.Destroy(g);
            active = new Scene { name = next };
            next = null;
            sceneLoaded?.Invoke(active);
        }
    }
}
