// Stands in for the Unity engine's UI (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events,
// UnityEngine.SceneManagement and TMPro), with only what the game's scripts and the host call.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray())
                call(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        // The loaded scene's.
        public static EventSystem current { get { return FindObjectOfType<EventSystem>(); } }
        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected)
        {
            currentSelectedGameObject = selected;
        }
    }

    public class PointerEventData
    {
        public Vector2 delta;

        public PointerEventData(EventSystem eventSystem)
        {
        }
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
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

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour, IPointerDownHandler
    {
        public bool interactable { get; set; } = true;

        // Pressing a control selects it.
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            // Selects the control even when interactable is false; Unity's Selectable selects only
            // an interactable one and also tracks the pressed state.
            EventSystem.current.SetSelectedGameObject(gameObject);
        }
    }

    /// <summary>
    /// Has no pointer-click or submit handling, so onClick runs only when invoked directly; Unity's
    /// Button invokes it on a click of an interactable button.
    /// </summary>
    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Scrollbar : Selectable
    {
        public class ScrollEvent : UnityEvent<float>
        {
        }

        float valueField;
        public ScrollEvent onValueChanged { get; } = new ScrollEvent();

        // Clamped to 0..1; a new value is sent to the listeners.
        public float value
        {
            get { return valueField; }
            set
            {
                float v = System.Math.Clamp(value, 0f, 1f);
                if (v == valueField)
                    return;
                valueField = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : Selectable
    {
        public string text { get; set; } = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class VerticalLayoutGroup : MonoBehaviour
    {
        // No renderer to lay out for.
        public void SetLayoutVertical()
        {
        }
    }

    public class ScrollRect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public RectTransform content { get; set; }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
        }

        // A drag moves the content with the pointer.
        public virtual void OnDrag(PointerEventData eventData)
        {
            // Adds the raw delta with no bounds or elasticity, unlike Unity's ScrollRect, which
            // moves content from the pointer's position and limits it by its movement type.
            content.anchoredPosition += eventData.delta;
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The host's scene builders by name: each creates the scene's objects and sets their fields.
        public static Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();

        // Loads on the next frame.
        public static void LoadScene(string sceneName)
        {
            LoadSceneAsync(sceneName);
        }

        // Loads on a later frame, once allowSceneActivation is true.
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Engine.loading = new AsyncOperation { scene = sceneName };
            return Engine.loading;
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
        public string text { get; set; } = "";
    }
}
