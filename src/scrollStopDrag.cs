/*
 * A ScrollRect whose three drag handlers are emptied, so pointer drags never move its content;
 * other ScrollRect input behaves as inherited.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;



public class scrollStopDrag : ScrollRect
{
    


    public override void OnBeginDrag(PointerEventData eventData)
    {
        //do nothing
    }

    public override void OnDrag(PointerEventData eventData)
    {
        //do nothing
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        //do nothing
    }




}
