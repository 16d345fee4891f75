/*
 * On pointer hover, finds the object named LinkInputField and writes a fixed social profile link
 * into its input field; leaving does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class fbLink : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public void OnPointerEnter(PointerEventData eventData)
    {
        GameObject.Find("LinkInputField").GetComponent<InputField>().text = "https://www.facebook.com/ExampleStudio/";
        
    }
    public void OnPointerExit(PointerEventData eventData)
    {

    }
}
