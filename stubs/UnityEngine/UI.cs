// Stand-in for the Unity engine: the UI components (UnityEngine.UI). Nothing is drawn; the host
// invokes a button's onClick.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour { }

    public class RawImage : Graphic
    {
        public Texture texture { get; set; }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Button : Behaviour
    {
        public bool interactable { get; set; } = true;
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Scrollbar : Behaviour
    {
        public float size { get; set; }
    }
}
