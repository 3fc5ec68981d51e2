// Stand-in for UnityEngine.EventSystems: the event data and handler interfaces the scripts use.
namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Pointer event data and handler interfaces, kept as plain holders. IsPointerOverGameObject
    /// always returns false here, while Unity reports whether the pointer is over an EventSystem
    /// object.
    /// </summary>
    public enum PointerEventDataInputButton { Left, Right, Middle }

    public class BaseEventData
    {
        public BaseEventData() { }
        public BaseEventData(EventSystem eventSystem) { }
        public bool used;
        public void Use() { used = true; }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }
        public PointerEventData() { }
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position;
        public Vector2 delta;
        public int pointerId;
        public InputButton button;
        public bool dragging;
    }

    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject;
        public bool IsPointerOverGameObject() { return false; }
        public bool IsPointerOverGameObject(int pointerId) { return false; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}
