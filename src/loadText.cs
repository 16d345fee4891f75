/*
 * Turns one scene text asset into the page shown on screen. loadPage cuts the block for the
 * current pageNum out of the whole text and shows its body, and loadChoices fills up to eight
 * choice labels, each with a four-character target page number. ChangeScene moves the story on: it
 * takes the new pageNum from the pressed choice button, or keeps one set beforehand by another
 * script, then runs the other scripts' checks and reloads the page. Buttons are then hidden both
 * by condition flags and by the choice count. The static lastpage fields copy the latest real
 * choice set so that a page tagged to reuse it can show those choices again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class loadText : MonoBehaviour
{
    // start access to different scripts
    conditions conditions;
    /// <summary>
    /// References found in Awake and used by Start, loadPage and ChangeScene, so each lookup needs
    /// an active object of that type in the scene.
    /// </summary>
    items items;
    iconsUpdate iconsUpdate;
    loadLocation loadLocation;
    soundFX soundFX;
    // end access Scripts

    //other varibles


    [SerializeField]
    public CanvasGroup fadeImage;
    [SerializeField]
    public TextMeshProUGUI sceneText;
    [SerializeField]
    public TextMeshProUGUI pageNumberUI;
    [SerializeField]
    public Transform sceneTextAndChoices;
    [SerializeField]
    public Scrollbar scrollbar;
    /// <summary>
    /// The whole story text: each page sits between &lt;pNNNNs&gt; and &lt;pNNNNe&gt; markers, and
    /// inside a page the body sits between &lt;ts&gt; and &lt;te&gt;.
    /// </summary>
    [SerializeField] public TextAsset scenes;

    //vars for game start
    public static string pageNum; // holds the page number we want to read from the scenes text
    // start vars for refreshing page before its loaded

    public static string lastpageNum = "0000";
    /// <summary>
    /// Snapshot of the latest page that defined its own choices, written at the end of loadChoices;
    /// being static it is shared by every instance and survives from one page load to the next.
    /// </summary>
    public static int lastpageNumOfChoices;
    public static string lastpageC1Text;
    public static string lastpageC1Link;
    public static string lastpageC2Text;
    public static string lastpageC2Link;
    public static string lastpageC3Text;
    public static string lastpageC3Link;
    public static string lastpageC4Text;
    public static string lastpageC4Link;
    public static string lastpageC5Text;
    public static string lastpageC5Link;
    public static string lastpageC6Text;
    public static string lastpageC6Link;
    public static string lastpageC7Text;
    public static string lastpageC7Link;
    public static string lastpageC8Text;
    public static string lastpageC8Link;


    //end vars for page refresh

    // start of vars to read and get the page

    private string file;
    /// <summary>
    /// Copied from scenes in Awake, so loadPage can only run after Awake.
    /// </summary>
    private string allText;
    private string locNum;
    //end volumes to read and get the page

    // start vars for choices

    public static int numberOfChoices;
    int page;

    /// <summary>
    /// Choice buttons in display order; ChangeScene compares the selected UI object against these
    /// to decide which link to follow.
    /// </summary>
    public Transform choiceBtn1;
    public Transform choiceBtn2;
    public Transform choiceBtn3;
    public Transform choiceBtn4;
    public Transform choiceBtn5;
    public Transform choiceBtn6;
    public Transform choiceBtn7;
    public Transform choiceBtn8;

    /// <summary>
    /// Target page number for each choice, filled by loadChoices and read by ChangeScene.
    /// </summary>
    string cLink1;
    string cLink2;
    string cLink3;
    string cLink4;
    string cLink5;
    string cLink6;
    string cLink7;
    string cLink8;

    // end vars for choices



    private void Awake() // intitiate script references
    {
        conditions = FindObjectOfType<conditions>();
        items = FindObjectOfType<items>();
        iconsUpdate = FindObjectOfType<iconsUpdate>();
        loadLocation = FindObjectOfType<loadLocation>();
        soundFX = FindObjectOfType<soundFX>();
        //start text reading setup
        allText = scenes.text;
    }


    // Start is called before the first frame update
    void Start()
    {
        // A stored Save value of 1 continues a game; any other value, including the 0 PlayerPrefs
        // returns for a missing key, starts a new game at page 1401.
        if (PlayerPrefs.GetInt("Save") != 1)
        {
            pageNum = "1401";
            startGame();
            items.newGame();
        }
        else
        {
            // Continuing uses whatever pageNum already holds and runs the same chain as
            // ChangeScene, so the restored page also gets its sound, conditions, icons and button
            // states.
            startGame();
            pageNumberUI.text = "#" + pageNum;
            soundFX.checkSFX(pageNum);
            conditions.checkConditions();
            pageNumberUI.text = "#" + pageNum;
            iconsUpdate.changeIcons();
            items.checkBobsNumber();
            items.checkEnableButtons();
            loadPage();
            enableAllBtns();
            disableOrLockChoice();
            removeButtons();
            updateCanvas();
        }
    }





    public void startGame()
    {
        // The overlay is shown before the page loads so the new text appears beneath it while it
        // fades out.
        fadeImage.gameObject.SetActive(true);
        loadPage();
        StartCoroutine(FadeIn());
    }



    IEnumerator FadeIn()
    {
        // Twenty steps of 0.05 seconds, each lowering alpha by 0.05, take an overlay from 1 to 0
        // in about one second.
        for (int i = 0; i < 20; i++)
        {
            yield return new WaitForSeconds(.05f);
            fadeImage.alpha -= 0.05f;
        }
        // The overlay object is turned off only if alpha has reached exactly 0; otherwise it stays
        // active.
        if (fadeImage.alpha == 0)
        {
            fadeImage.gameObject.SetActive(false);
        }


    }
    private void updateCanvas()
    {
        // Flushes pending canvas updates and re-runs the vertical layout so the container takes
        // the height of the new text and choices; toggling the object off and on makes Unity
        // rebuild it once more.
        Canvas.ForceUpdateCanvases();
        sceneTextAndChoices.GetComponent<VerticalLayoutGroup>().SetLayoutVertical();
        sceneTextAndChoices.gameObject.SetActive(false);
        sceneTextAndChoices.gameObject.SetActive(true);
        // Sets the scroll position back to value 1 for each new page.
        scrollbar.value = 1f;
    }

    public void loadPage()
    {
        // loads the selected text and poulates the selected choices
        int sIndex = allText.IndexOf("<p" + pageNum + "s>") + 8; //find the index of the division between dividers and add the length of the demlitter
        // This is a length, not an index: end marker position minus body start. With the start
        // marker at 100, sIndex is 108, and an end marker at 500 gives a length of 392.
        int eIndex = allText.IndexOf("<p" + pageNum + "e>") - sIndex; // find the index of the end of the dividers without adding length 
        string page = allText.Substring(sIndex, eIndex); // cut the text string to give us a string on between the 2 selected dividers
        // The same start-plus-length method, with the four-character <ts> tag, cuts the body text
        // out of the page block.
        int sTextIndex = page.IndexOf("<ts>") + 4; //same as before to start thee substring
        int eTextIndex = page.IndexOf("<te>") - sTextIndex; //same as before to stop tthe substring
        string splitPage = page.Substring(sTextIndex, eTextIndex); //cuts th estring to give the information between the 2 tags
        sceneText.text = splitPage; // ouput the sting to the text box  
        // The text stores line breaks as a backslash followed by n; each such pair becomes a real
        // newline character here.
        sceneText.text = sceneText.text.Replace("\\n", "\n"); //solution for new line being broken


        // These run once the body text is set; the page block is then passed to loadChoices, and
        // the save call comes last, after choices and button visibility are updated for this page.
        AchievementsKong.checkAchievements();
        loadLocation.changeLocations();
        loadChoices(page);

        // Hides surplus buttons by the count loadChoices just set; ChangeScene calls it again
        // later because it re-enables every button in between.
        removeButtons();
        updateCanvas();
        saveLoadGame.saveGame();

    }

    private void loadChoices(string page)
    {
        // A page marked <lastPageChoices> reuses the snapshot of the last page that had its own
        // choices; returning here leaves the snapshot unchanged, so several such pages in a row
        // keep the same choices.
        if (page.Contains("<lastPageChoices>"))
        {
            numberOfChoices = lastpageNumOfChoices;
            sceneChoice1.text = lastpageC1Text;
            cLink1 = lastpageC1Link;
            sceneChoice2.text = lastpageC2Text;
            cLink2 = lastpageC2Link;
            sceneChoice3.text = lastpageC3Text;
            cLink3 = lastpageC3Link;
            sceneChoice4.text = lastpageC4Text;
            cLink4 = lastpageC4Link;
            sceneChoice5.text = lastpageC5Text;
            cLink5 = lastpageC5Link;
            sceneChoice6.text = lastpageC6Text;
            cLink6 = lastpageC6Link;
            sceneChoice7.text = lastpageC7Text;
            cLink7 = lastpageC7Link;
            sceneChoice8.text = lastpageC8Text;
            cLink8 = lastpageC8Link;
            return;
        }



        //this chunck of code gets the first choice1 from the tag in the text
        if (page.Contains("<c01s>"))
        {
            // Each tag that is present sets the count to its own number, so with tags 01 to 03
            // present the count ends at 3; an empty label then subtracts one, giving 2 if the
            // third is empty.
            numberOfChoices = 1;
            // The label lies between the six-character <c01s> and <c01e> tags, cut out with the
            // start-plus-length method of loadPage.
            int c1sIndex = page.IndexOf("<c01s>") + 6;
            int c1eIndex = page.IndexOf("<c01e>") - c1sIndex;
            string choice1 = page.Substring(c1sIndex, c1eIndex);
            sceneChoice1.text = choice1;

            // The target page is the four characters right after <c01e>; a tag followed by 1402
            // gives cLink1 the value 1402.
            int c1sIndex2 = page.IndexOf("<c01e>") + 6;
            cLink1 = page.Substring(c1sIndex2, 4);

            //alt version

            if (conditions.c1Alt == true)
            {
                // With the alternate flag set, the link is read 15 characters after the start of
                // <c01e>: past the tag, the four-character primary link and five more characters.
                // Only choices 1 to 3 have this, and ChangeScene refreshes the flags through
                // conditions.checkConditions before it loads the page.
                c1sIndex2 = page.IndexOf("<c01e>") + 15;
                cLink1 = page.Substring(c1sIndex2, 4);
            }


            // removeButtons hides from the count upward, so this decrement hides the
            // highest-numbered shown button, which is this empty one only when it is the last
            // present choice.
            if (choice1 == "")
            {
                numberOfChoices--;
            }
        }
        if (page.Contains("<c02s>"))
        {
            numberOfChoices = 2;
            int c2sIndex = page.IndexOf("<c02s>") + 6;
            int c2eIndex = page.IndexOf("<c02e>") - c2sIndex;
            string choice2 = page.Substring(c2sIndex, c2eIndex);
            sceneChoice2.text = choice2;

            int c2sIndex2 = page.IndexOf("<c02e>") + 6;
            cLink2 = page.Substring(c2sIndex2, 4);

            //alt version

            if (conditions.c2Alt == true)
            {
                c2sIndex2 = page.IndexOf("<c02e>") + 15;
                cLink2 = page.Substring(c2sIndex2, 4);
            }

            if (choice2 == "")
            {
                numberOfChoices--;
            }
        }
        if (page.Contains("<c03s>"))
        {
            numberOfChoices = 3;
            int c3sIndex = page.IndexOf("<c03s>") + 6;
            int c3eIndex = page.IndexOf("<c03e>") - c3sIndex;
            string choice3 = page.Substring(c3sIndex, c3eIndex);
            sceneChoice3.text = choice3;
            int c3sIndex2 = page.IndexOf("<c03e>") + 6;
            cLink3 = page.Substring(c3sIndex2, 4);

            //alt version

            if (conditions.c3Alt == true)
            {
                c3sIndex2 = page.IndexOf("<c03e>") + 15;
                cLink3 = page.Substring(c3sIndex2, 4);
            }


            if (choice3 == "")
            {
                numberOfChoices--;
            }
        }
        if (page.Contains("<c04s>"))
        {
            // Choices 4 to 8 follow the same pattern without an alternate link. Labels and links
            // for absent tags are not cleared and keep the previous page's values; removeButtons
            // hides those slots by count.
            numberOfChoices = 4;
            int c4sIndex = page.IndexOf("<c04s>") + 6;
            int c4eIndex = page.IndexOf("<c04e>") - c4sIndex;
            string choice4 = page.Substring(c4sIndex, c4eIndex);
            sceneChoice4.text = choice4;
            int c4sIndex2 = page.IndexOf("<c04e>") + 6;
            cLink4 = page.Substring(c4sIndex2, 4);
            if (choice4 == "")
            {
                numberOfChoices--;

            }
        }
        if (page.Contains("<c05s>"))
        {
            numberOfChoices = 5;
            int c5sIndex = page.IndexOf("<c05s>") + 6;
            int c5eIndex = page.IndexOf("<c05e>") - c5sIndex;
            string choice5 = page.Substring(c5sIndex, c5eIndex);
            sceneChoice5.text = choice5;
            int c5sIndex2 = page.IndexOf("<c05e>") + 6;
            cLink5 = page.Substring(c5sIndex2, 4);
            if (choice5 == "")
            {
                numberOfChoices--;
            }
        }
        if (page.Contains("<c06s>"))
        {
            numberOfChoices = 6;
            int c6sIndex = page.IndexOf("<c06s>") + 6;
            int c6eIndex = page.IndexOf("<c06e>") - c6sIndex;
            string choice6 = page.Substring(c6sIndex, c6eIndex);
            sceneChoice6.text = choice6;
            int c6sIndex2 = page.IndexOf("<c06e>") + 6;
            cLink6 = page.Substring(c6sIndex2, 4);
            if (choice6 == "")
            {
                numberOfChoices--;
            }
        }
        if (page.Contains("<c07s>"))
        {
            numberOfChoices = 7;
            int c7sIndex = page.IndexOf("<c07s>") + 6;
            int c7eIndex = page.IndexOf("<c07e>") - c7sIndex;
            string choice7 = page.Substring(c7sIndex, c7eIndex);
            sceneChoice7.text = choice7;
            int c7sIndex2 = page.IndexOf("<c07e>") + 6;
            cLink7 = page.Substring(c7sIndex2, 4);
            if (choice7 == "")
            {
                numberOfChoices--;
            }
        }
        if (page.Contains("<c08s>"))
        {
            numberOfChoices = 8;
            int c8sIndex = page.IndexOf("<c08s>") + 6;
            int c8eIndex = page.IndexOf("<c08e>") - c8sIndex;
            string choice8 = page.Substring(c8sIndex, c8eIndex);
            sceneChoice8.text = choice8;
            int c8sIndex2 = page.IndexOf("<c08e>") + 6;
            cLink8 = page.Substring(c8sIndex2, 4);
            if (choice8 == "")
            {
                numberOfChoices--;
            }
        }

        // When none of tags 01 to 06 appear, the count becomes 0 and removeButtons hides every
        // button.
        if (page.Contains("<c06s>") == false && page.Contains("<c05s>") == false && page.Contains("<c04s>") == false && page.Contains("<c03s>") == false && page.Contains("<c02s>") == false && page.Contains("<c01s>") == false)
        {
            numberOfChoices = 0;
        }


        // sytart section to set vars for last page refresh
        lastpageNum = pageNum;
        // Records this page's full choice set, including leftover labels in unused slots, for a
        // later <lastPageChoices> page.
        lastpageNumOfChoices = numberOfChoices;
        lastpageC1Text = sceneChoice1.text;
        lastpageC1Link = cLink1;
        lastpageC2Text = sceneChoice2.text;
        lastpageC2Link = cLink2;
        lastpageC3Text = sceneChoice3.text;
        lastpageC3Link = cLink3;
        lastpageC4Text = sceneChoice4.text;
        lastpageC4Link = cLink4;
        lastpageC5Text = sceneChoice5.text;
        lastpageC5Link = cLink5;
        lastpageC6Text = sceneChoice6.text;
        lastpageC6Link = cLink6;
        lastpageC7Text = sceneChoice7.text;
        lastpageC7Link = cLink7;
        lastpageC8Text = sceneChoice8.text;
        lastpageC8Link = cLink8;

        //end setting vars for last page refresh


    }

    /// <summary>
    /// Label for each choice button, filled by loadChoices; slot N pairs with choiceBtnN and
    /// cLinkN.
    /// </summary>
    public TextMeshProUGUI sceneChoice1;
    public TextMeshProUGUI sceneChoice2;
    public TextMeshProUGUI sceneChoice3;
    public TextMeshProUGUI sceneChoice4;
    public TextMeshProUGUI sceneChoice5;
    public TextMeshProUGUI sceneChoice6;
    public TextMeshProUGUI sceneChoice7;
    public TextMeshProUGUI sceneChoice8;



    private void disableOrLockChoice()
    {
        // Only hides, so buttons must first be re-enabled by enableAllBtns. Choices 7 and 8 have
        // no flag and are never hidden here.
        if (conditions.c1Enabled == false)
        {
            choiceBtn1.gameObject.SetActive(false);
        }
        if (conditions.c2Enabled == false)
        {
            choiceBtn2.gameObject.SetActive(false);
        }
        if (conditions.c3Enabled == false)
        {
            choiceBtn3.gameObject.SetActive(false);

        }
        if (conditions.c4Enabled == false)
        {
            choiceBtn4.gameObject.SetActive(false);
        }

        if (conditions.c5Enabled == false)
        {
            choiceBtn5.gameObject.SetActive(false);
        }
        if (conditions.c6Enabled == false)
        {
            choiceBtn6.gameObject.SetActive(false);
        }


    }



    public void ChangeScene()
    {
        // Hiding every button first means none from the old page stays visible while the next page
        // is prepared.
        disableAllBtns();

        Transform lastButtonPressted = null;
        // The selected UI object decides the link. If it is none of the choice buttons, or nothing
        // is selected, no branch matches and the pageNum set by the caller is kept; lockCombo
        // relies on this.
        if (EventSystem.current.currentSelectedGameObject != null)
        {
            lastButtonPressted = EventSystem.current.currentSelectedGameObject.transform;
        }


        if (lastButtonPressted == choiceBtn1)
        {
            pageNum = cLink1;
        }
        else if (lastButtonPressted == choiceBtn2)
        {
            pageNum = cLink2;

        }
        else if (lastButtonPressted == choiceBtn3)
        {
            pageNum = cLink3;
        }
        else if (lastButtonPressted == choiceBtn4)
        {
            pageNum = cLink4;

        }
        else if (lastButtonPressted == choiceBtn5)
        {
            pageNum = cLink5;
        }
        else if (lastButtonPressted == choiceBtn6)
        {
            pageNum = cLink6;
        }
        else if (lastButtonPressted == choiceBtn7)
        {
            pageNum = cLink7;
        }
        else if (lastButtonPressted == choiceBtn8)
        {
            pageNum = cLink8;
        }
        // Sound and conditions see the new pageNum, and conditions runs before loadPage so its
        // alternate-link flags apply to this page and its enabled flags are ready for
        // disableOrLockChoice.
        pageNumberUI.text = "#" + pageNum;
        soundFX.checkSFX(pageNum);
        conditions.checkConditions();
        pageNumberUI.text = "#" + pageNum;
        iconsUpdate.changeIcons();
        items.checkBobsNumber();
        items.checkEnableButtons();
        loadPage();
        // enableAllBtns shows and unlocks all eight, then disableOrLockChoice hides by condition
        // and removeButtons by count, so a button stays visible only if it passes both.
        enableAllBtns();
        disableOrLockChoice();
        removeButtons();
        updateCanvas();
    }

    private void disableAllBtns()
    {
        choiceBtn1.gameObject.SetActive(false);
        choiceBtn2.gameObject.SetActive(false);
        choiceBtn3.gameObject.SetActive(false);
        choiceBtn4.gameObject.SetActive(false);
        choiceBtn5.gameObject.SetActive(false);
        choiceBtn6.gameObject.SetActive(false);
        choiceBtn7.gameObject.SetActive(false);
        choiceBtn8.gameObject.SetActive(false);
    }
    /// <summary>
    /// Restores both visibility and the Button's interactable state for all eight.
    /// </summary>
    private void enableAllBtns()
    {
        choiceBtn1.gameObject.SetActive(true);
        choiceBtn2.gameObject.SetActive(true);
        choiceBtn3.gameObject.SetActive(true);
        choiceBtn4.gameObject.SetActive(true);
        choiceBtn5.gameObject.SetActive(true);
        choiceBtn6.gameObject.SetActive(true);
        choiceBtn7.gameObject.SetActive(true);
        choiceBtn8.gameObject.SetActive(true);
        choiceBtn1.GetComponent<Button>().interactable = true;
        choiceBtn2.GetComponent<Button>().interactable = true;
        choiceBtn3.GetComponent<Button>().interactable = true;
        choiceBtn4.GetComponent<Button>().interactable = true;
        choiceBtn5.GetComponent<Button>().interactable = true;
        choiceBtn6.GetComponent<Button>().interactable = true;
        choiceBtn7.GetComponent<Button>().interactable = true;
        choiceBtn8.GetComponent<Button>().interactable = true;

    }


    private void removeButtons()
    {

        // With a count N from 1 to 6 the buttons after N are hidden, so a count of 3 leaves
        // buttons 1 to 3; a count of 8 hides nothing.
        if (numberOfChoices != 0)
        {
            if (numberOfChoices == 1)
            {
                choiceBtn2.gameObject.SetActive(false);
                choiceBtn3.gameObject.SetActive(false);
                choiceBtn4.gameObject.SetActive(false);
                choiceBtn5.gameObject.SetActive(false);
                choiceBtn6.gameObject.SetActive(false);
                choiceBtn7.gameObject.SetActive(false);
                choiceBtn8.gameObject.SetActive(false);
            }
            else if (numberOfChoices == 2)
            {
                choiceBtn3.gameObject.SetActive(false);
                choiceBtn4.gameObject.SetActive(false);
                choiceBtn5.gameObject.SetActive(false);
                choiceBtn6.gameObject.SetActive(false);
                choiceBtn7.gameObject.SetActive(false);
                choiceBtn8.gameObject.SetActive(false);
            }
            else if (numberOfChoices == 3)
            {
                choiceBtn4.gameObject.SetActive(false);
                choiceBtn5.gameObject.SetActive(false);
                choiceBtn6.gameObject.SetActive(false);
                choiceBtn7.gameObject.SetActive(false);
                choiceBtn8.gameObject.SetActive(false);
            }
            else if (numberOfChoices == 4)
            {
                choiceBtn5.gameObject.SetActive(false);
                choiceBtn6.gameObject.SetActive(false);
                choiceBtn7.gameObject.SetActive(false);
                choiceBtn8.gameObject.SetActive(false);
            }
            else if (numberOfChoices == 5)
            {
                choiceBtn6.gameObject.SetActive(false);
                choiceBtn7.gameObject.SetActive(false);
                choiceBtn8.gameObject.SetActive(false);
            }
            else if (numberOfChoices == 6)
            {
                choiceBtn7.gameObject.SetActive(false);
                choiceBtn8.gameObject.SetActive(false);
            }
        }
        else
        {
            // A count of 0, a page with no choice tags, hides every button.
            disableAllBtns();
        }
        // Count 7 sits outside the if-else chain but follows the same rule: only button 8 is
        // hidden.
        if (numberOfChoices == 7)
        {
            choiceBtn8.gameObject.SetActive(false);

        }
    }
}
