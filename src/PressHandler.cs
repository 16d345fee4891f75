/*
 * Exposes a serializable event that fires as soon as a pointer is pressed down on this object,
 * without waiting for release.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PressHandler : MonoBehaviour , IPointerDownHandler
{
    [System.Serializable]
    public class ButtonPressEvent : UnityEvent { }

    public ButtonPressEvent OnPress = new ButtonPressEvent();


    public void OnPointerDown(PointerEventData eventData)
    {
        OnPress.Invoke();
    }
}
