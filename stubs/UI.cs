// Stand-in for Unity's UI, event, scene and ads modules (see UnityEngine.cs): the members the scripts
// in src/ use. Nothing is drawn; pointer events are delivered by the caller.
using UnityEngine.Events;

namespace UnityEngine.Events
{
    /// <summary>Nothing in src/ adds a listener, so Invoke has none to call.</summary>
    public class UnityEvent
    {
        public void Invoke()
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The last scene asked for; nothing is loaded.</summary>
        public static string requested;
        public static void LoadScene(string sceneName) => requested = sceneName;
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Unity Ads: nothing of it is called; buythings only names the namespace.</summary>
    public static class Advertisement
    {
    }
}
