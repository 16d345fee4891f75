/*
 * Clears the EventSystem's current selection whenever the pointer leaves this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class buttonHoverExit : MonoBehaviour, IPointerExitHandler
{
    public void OnPointerExit(PointerEventData eventData)
    {
        EventSystem.current.SetSelectedGameObject(null);
    }
}
