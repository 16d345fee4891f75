/*
 * When the pointer leaves, disables and re-enables this object's Button, or failing that its
 * Scrollbar, so the control drops its hover or pressed look; a Button takes precedence.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class buttonDeselectOnExit : MonoBehaviour, IPointerExitHandler
{
    public void OnPointerExit(PointerEventData eventData)
    {
        if (gameObject.GetComponent<Button>())
        {
            gameObject.GetComponent<Button>().enabled = false;
            gameObject.GetComponent<Button>().enabled = true;
        }
        else if (gameObject.GetComponent<Scrollbar>())
        {
            gameObject.GetComponent<Scrollbar>().enabled = false;
            gameObject.GetComponent<Scrollbar>().enabled = true;
        }
    }
}
