/*
 * Hovering writes a fixed game page link into the input field of the object named LinkInputField.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class itchPartTwo : MonoBehaviour, IPointerEnterHandler
{
    public void OnPointerEnter(PointerEventData eventData)
    {
        GameObject.Find("LinkInputField").GetComponent<InputField>().text = "https://examplestudio.example/bunny-hill-horror-bunny-boiler";

    }
}
