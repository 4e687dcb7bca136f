// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events): only the members the game
// calls. Nothing is drawn; a graphic's rect is its transform's position with its sizeDelta around it.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        event UnityAction m_Listeners;
        public void AddListener(UnityAction Call) => m_Listeners += Call;
        public void Invoke() => m_Listeners?.Invoke();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }
    }

    public class PointerEventData
    {
        public Vector2 position;

        public PointerEventData(EventSystem EventSystem)
        {
        }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Text : Graphic
    {
        public string text = "";

        // A 28 px font: wide characters take a full em, the others half.
        public float preferredWidth
        {
            get
            {
                float _Width = 0;
                foreach (char _Char in text)
                    _Width += _Char >= 0x1100 ? 28 : 14;
                return _Width;
            }
        }
    }

    public class Button : MonoBehaviour
    {
        public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
    }

    public class AspectRatioFitter : MonoBehaviour
    {
        public float aspectRatio;
    }

    public class GraphicRaycaster : MonoBehaviour
    {
        // The active, enabled raycast targets whose rect holds the point.
        public void Raycast(PointerEventData EventData, List<RaycastResult> ResultAppendList)
        {
            foreach (Graphic _Graphic in FindObjectsOfType<Graphic>())
            {
                RectTransform _Rect = (RectTransform)_Graphic.transform;
                if (_Graphic.enabled && _Graphic.raycastTarget
                    && System.Math.Abs(EventData.position.x - _Rect.position.x) < _Rect.sizeDelta.x / 2
                    && System.Math.Abs(EventData.position.y - _Rect.position.y) < _Rect.sizeDelta.y / 2)
                    ResultAppendList.Add(new RaycastResult { gameObject = _Graphic.gameObject });
            }
        }
    }
}
