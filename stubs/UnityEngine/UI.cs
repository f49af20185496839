// Stand-in for Unity UI, its events and its pointer events: what the scripts read and write, and what a scene wires.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

        // Blank placeholder art has no pixel size for the rectangle to take.
        public void SetNativeSize()
        {
        }
    }

    public class Text : Component
    {
        public string text { get; set; } = string.Empty;
    }

    public class InputField : Component
    {
        public string text { get; set; } = string.Empty;
    }
}

namespace UnityEngine.Events
{
    using System.Collections.Generic;

    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> _calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => _calls.Add(call);

        public void Invoke()
        {
            foreach (var call in _calls.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
