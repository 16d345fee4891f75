/*
 * Hovering writes a fixed social profile link into the input field of the object named
 * LinkInputField; the exit handler is empty.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class twitter : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public void OnPointerEnter(PointerEventData eventData)
    {
        
        GameObject.Find("LinkInputField").GetComponent<InputField>().text = "https://twitter.com/ExampleStudio";
        
    }
    public void OnPointerExit(PointerEventData eventData)
    {

    }
}
