/*
 * Runs a five-digit keypad whose result moves the story through loadText. Each digit press fills
 * the next slot with its sprite and text, and enter compares the joined slot texts with a fixed
 * code, jumping to one of two pages. The slot counter is the shared state, and resetDisplay puts
 * it back to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class lockCombo : MonoBehaviour
{
    loadText loadText;

    public AudioSource comboSuccess;

    public TextMeshProUGUI number1;
    public TextMeshProUGUI number2;
    public TextMeshProUGUI number3;
    public TextMeshProUGUI number4;
    public TextMeshProUGUI number5;
    public Image input1;
    public Image input2;
    public Image input3;
    public Image input4;
    public Image input5;

    public Sprite number1Sprite;
    public Sprite number2Sprite;
    public Sprite number3Sprite;
    public Sprite number4Sprite;
    public Sprite number5Sprite;
    public Sprite number6Sprite;
    public Sprite number7Sprite;
    public Sprite number8Sprite;
    public Sprite number9Sprite;
    public Sprite number0Sprite;

    public GameObject antiClickButtons;

    public GameObject lightGreen;
    public GameObject lightRed;

    /// <summary>
    /// Number of digits entered; presses after the fifth still raise it but match no slot, so they
    /// are ignored until a reset.
    /// </summary>
    private int curruntInputSlot = 0;

    private void Awake()
    {
        // Every slot starts hidden and reading 0.
        resetDisplay();


        loadText = FindObjectOfType<loadText>();

    }

    private void resetDisplay()
    {
        curruntInputSlot = 0;
        input1.enabled = false;
        input2.enabled = false;
        input3.enabled = false;
        input4.enabled = false;
        input5.enabled = false;
        number1.text = "0";
        number2.text = "0";
        number3.text = "0";
        number4.text = "0";
        number5.text = "0";
    }

    public void pressZero()
    {
        changeSprite(number0Sprite, "0");
    }
    public void pressOne()
    {
        changeSprite(number1Sprite, "1");
    }
    public void pressTwo()
    {
        changeSprite(number2Sprite, "2");
    }
    public void pressThree()
    {
        changeSprite(number3Sprite, "3");
    }
    public void pressFour()
    {
        changeSprite(number4Sprite, "4");
    }
    public void pressFive()
    {
        changeSprite(number5Sprite, "5");
    }
    public void pressSix()
    {
        changeSprite(number6Sprite, "6");
    }
    public void pressSeven()
    {
        changeSprite(number7Sprite, "7");
    }
    public void pressEight()
    {
        changeSprite(number8Sprite, "8");
    }
    public void pressNine()
    {
        changeSprite(number9Sprite, "9");
    }


    void changeSprite(Sprite sprite, string number)
    {


        // The counter is raised first, so the first press writes slot 1.
        curruntInputSlot += 1;

        if (curruntInputSlot == 1)
        {

            input1.sprite = sprite;
            input1.enabled = true;
            number1.text = number;
        }
        if (curruntInputSlot == 2)
        {
            input2.sprite = sprite;
            input2.enabled = true;
            number2.text = number;
        }

        if (curruntInputSlot == 3)
        {
            input3.sprite = sprite;
            input3.enabled = true;
            number3.text = number;
        }

        if (curruntInputSlot == 4)
        {
            input4.sprite = sprite;
            input4.enabled = true;
            number4.text = number;
        }
        if (curruntInputSlot == 5)
        {
            input5.sprite = sprite;
            input5.enabled = true;
            number5.text = number;
        }

    }

    public void clear()
    {
        resetDisplay();
    }

    public void enter()
    {
        // Unfilled slots still read 0 from resetDisplay, so fewer than five presses are compared
        // as if padded with zeros.
        if (number1.text + number2.text + number3.text + number4.text + number5.text == "04128")
        {

            StartCoroutine(success());

        }
        else
        {

            // The blocker object stays up with the red light; mistake clears both and the digits
            // after one second.
            lightRed.SetActive(true);
            antiClickButtons.SetActive(true);
            StartCoroutine(mistake());

            // Moves to page 1905 only when not already there, so repeated wrong tries do not
            // reload it; ChangeScene keeps this preset pageNum when the selected object is none of
            // its choice buttons.
            if (loadText.pageNum != "1905")
            {
                loadText.pageNum = "1905";
                loadText.ChangeScene();
            }

        }



    }

    IEnumerator success()
    {
        lightGreen.SetActive(true);
        antiClickButtons.SetActive(true);
        // pageNum is set before ChangeScene so that page is loaded; the digits and lights are not
        // reset on this path.
        loadText.pageNum = "1906";
        loadText.ChangeScene();
        yield return new WaitForSeconds(2f);


    }

    IEnumerator mistake()
    {
        yield return new WaitForSeconds(1f);
        resetDisplay();
        lightRed.SetActive(false);
        antiClickButtons.SetActive(false);
    }
}
