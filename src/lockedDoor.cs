/*
 * Drives a four-digit combination lock UI. Arrow buttons call increaseNumber or decreaseNumber,
 * which pick the digit from the pressed button's parent name, step its text with wrap-around,
 * start a reel scroll and then check the combination. A match plays lockCorrect and, after one
 * second, sets loadText's page to 1025 and changes scene. A miss sends it to page 1026 unless that
 * page is already set. anticlick is shown at each press and hidden again only on a miss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.EventSystems;

public class lockedDoor : MonoBehaviour
{
    public AudioSource lockCorrect;
    public TextMeshProUGUI number1;
    public TextMeshProUGUI number2;
    public TextMeshProUGUI number3;
    public TextMeshProUGUI number4;
    public GameObject anticlick;
    public Transform number1Reel;
    public Transform number2Reel;
    public Transform number3Reel;
    public Transform number4Reel;
    Vector3 reelNow;
    Vector3 reelEnd;
    /// <summary>
    /// Parent name of the pressed button, such as "Number (3)", which selects the digit to change.
    /// </summary>
    string number;
    /// <summary>
    /// Found once in Awake; its pageNum picks the next scene and also stops the wrong-combination
    /// change from repeating.
    /// </summary>
    loadText loadText;
    void Awake()
    {
        loadText = FindObjectOfType<loadText>();
    }
    public void increaseNumber()
    {
        anticlick.SetActive(true);
        // Reads the currently selected UI object, so this must be called from a button click. A
        // parent name other than Number (1) to (4) changes nothing but still runs the check.
        number = EventSystem.current.currentSelectedGameObject.transform.parent.name;
        if (number == "Number (1)")
        {
            changeNumber(number1);
            // Children 0 to 2 of the reel scroll together. The check below runs straight away,
            // using the already updated text while the animation is still running.
            StartCoroutine(reelDown(number1Reel.GetChild(0).transform, number1Reel.GetChild(1).transform, number1Reel.GetChild(2).transform));
        }
        else if (number == "Number (2)")
        {
            changeNumber(number2);
            StartCoroutine(reelDown(number2Reel.GetChild(0).transform, number2Reel.GetChild(1).transform, number2Reel.GetChild(2).transform));
        }
        else if (number == "Number (3)")
        {
            changeNumber(number3);
            StartCoroutine(reelDown(number3Reel.GetChild(0).transform, number3Reel.GetChild(1).transform, number3Reel.GetChild(2).transform));
        }
        else if (number == "Number (4)")
        {
            changeNumber(number4);
            StartCoroutine(reelDown(number4Reel.GetChild(0).transform, number4Reel.GetChild(1).transform, number4Reel.GetChild(2).transform));
        }
        checkIfCorrectCombo();
    }

    public void decreaseNumber()
    {

        anticlick.SetActive(true);
        // Same lookup as increaseNumber; only the direction of the digit step and the reel scroll
        // differ.
        number = EventSystem.current.currentSelectedGameObject.transform.parent.name;
        if (number == "Number (1)")
        {
            changeNumberDecrease(number1);
            StartCoroutine(reelUp(number1Reel.GetChild(0).transform, number1Reel.GetChild(1).transform, number1Reel.GetChild(2).transform));

        }
        else if (number == "Number (2)")
        {
            changeNumberDecrease(number2);
            StartCoroutine(reelUp(number2Reel.GetChild(0).transform, number2Reel.GetChild(1).transform, number2Reel.GetChild(2).transform));
        }
        else if (number == "Number (3)")
        {
            changeNumberDecrease(number3);
            StartCoroutine(reelUp(number3Reel.GetChild(0).transform, number3Reel.GetChild(1).transform, number3Reel.GetChild(2).transform));
        }
        else if (number == "Number (4)")
        {
            changeNumberDecrease(number4);
            StartCoroutine(reelUp(number4Reel.GetChild(0).transform, number4Reel.GetChild(1).transform, number4Reel.GetChild(2).transform));
        }
        checkIfCorrectCombo();
    }

    void changeNumber(TextMeshProUGUI numberText)
    {
        // int.Parse throws if the text is not a whole number. Example: "9" becomes 10, wraps to 0
        // and is written back as "0".
        int x = int.Parse(numberText.text);
        x = x + 1;
        if (x > 9)
        {
            x = 0;
        }
        numberText.text = x.ToString();
    }

    void changeNumberDecrease(TextMeshProUGUI numberText)
    {
        // Mirror of changeNumber: "0" becomes -1 and wraps to 9.
        int x = int.Parse(numberText.text);
        x = x - 1;
        if (x < 0)
        {
            x = 9;
        }
        numberText.text = x.ToString();
    }

    IEnumerator reelUp(Transform reel1, Transform reel2, Transform reel3)
    {
        // Ten steps of 6.2 move all three reels down 62 units per call, at least one frame per
        // step.
        float move = 6.2f;
        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(0.001f);
            reel1.GetComponent<RectTransform>().anchoredPosition += new Vector2(0f, -move);
            reel2.GetComponent<RectTransform>().anchoredPosition += new Vector2(0f, -move);
            reel3.GetComponent<RectTransform>().anchoredPosition += new Vector2(0f, -move);
            // Once the first reel reaches -620, all three snap back to 0, 620 and -620, their
            // starting layout, so the strip can keep cycling.
            if (reel1.GetComponent<RectTransform>().anchoredPosition.y <= -620)
            {
                reel1.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
                reel2.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 620f);
                reel3.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -620f);
            }
        }
    }

    IEnumerator reelDown(Transform reel1, Transform reel2, Transform reel3)
    {
        float move = 6.2f;
        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(0.001f);
            reel1.GetComponent<RectTransform>().anchoredPosition += new Vector2(0f, move);
            reel2.GetComponent<RectTransform>().anchoredPosition += new Vector2(0f, move);
            reel3.GetComponent<RectTransform>().anchoredPosition += new Vector2(0f, move);
            // Upward counterpart of the wrap in reelUp, triggered at +620.
            if (reel1.GetComponent<RectTransform>().anchoredPosition.y >= 620)
            {
                reel1.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
                reel2.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 620f);
                reel3.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -620f);
            }
        }
    }



    public void checkIfCorrectCombo()
    {

        // Joins the four digit texts, so digits 5, 3, 7 and 1 give "5371", the only string that
        // opens the lock.
        if(number1.text+ number2.text+ number3.text+ number4.text == "5371")
        {
            anticlick.SetActive(true);
            StartCoroutine(correctCombo());
        }
        else
        {
            // Skips the change when page 1026 is already set, so ChangeScene is not called again
            // for each further wrong turn.
            if (loadText.pageNum != "1026")
            {
                StartCoroutine(wrongCombo());
            }
            anticlick.SetActive(false);
        }
    }


    IEnumerator correctCombo()
    {  
        // Enables lockCorrect for the confirmation sound, then waits a second before moving to
        // page 1025.
        lockCorrect.enabled = true;
        yield return new WaitForSeconds(1.0f);
        loadText.pageNum = "1025";
        loadText.ChangeScene();
    }
    IEnumerator wrongCombo()
    {  
        // The scene changes at once; the one-second wait after it delays nothing.
        loadText.pageNum = "1026";
        loadText.ChangeScene();
        yield return new WaitForSeconds(1.0f);
    }
}
