// Stand-in for the game engine's UI, event system and scene manager (UnityEngine.UI, UnityEngine.EventSystems,
// UnityEngine.SceneManagement) and for the tweening package's namespace (DG.Tweening, only imported):
// only the members this project calls.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }
    public class Image : Graphic
    {
        float fill = 1f;
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }
    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
        public bool resizeTextForBestFit;
    }
    public class Slider : MonoBehaviour
    {
        public float value;
    }
    public class Dropdown : MonoBehaviour
    {
        public int value;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; } = new EventSystem();
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
    }
    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName) => EngineHost.RequestScene(sceneName);
    }
}

namespace DG.Tweening
{
    // The game imports this namespace and calls nothing in it; a namespace exists across assemblies only with a type.
    internal static class Unused { }
}
