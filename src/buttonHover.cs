/*
 * Plays hoverSound once at full volume through the hover AudioSource whenever the pointer enters
 * this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class buttonHover : MonoBehaviour, IPointerEnterHandler
{
    public AudioSource hover;
    public AudioClip hoverSound;

    public void OnPointerEnter(PointerEventData eventData)
    {
        hover.PlayOneShot(hoverSound, 1.0f);
    }

}
