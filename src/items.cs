/*
 * Runs the inventory bar and the item panels: buttons follow pickup flags in conditions, opening
 * an item clears its flash and marks it viewed, and on certain story pages opening an item spends
 * it instead of showing its panel. Spending an item sets a public static used flag, writes a new
 * page code into loadText.pageNum and calls loadText.ChangeScene. The dect phone and the mercia
 * phone have small menus whose screens the methods below show and hide. newGame sets the starting
 * items and clears every viewed and used flag. The conditions, loadText and soundFX references all
 * come from the scene lookup in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class items : MonoBehaviour
{
    //objects
    public GameObject sceneText;

    //phone
    public GameObject merciaPhone;
    public GameObject dectPhone;

    //boots
    public GameObject boots;

    //daisy note
    public GameObject daisyNote;

    //fay diary
    public GameObject fayDiary;

    //sleeping potion
    public GameObject sleepingPotion;

    //slippery steak
    public GameObject meat;


    //letter
    public GameObject letter;

    //bus pass
    public GameObject busPass;

    //notification alerts
    public GameObject merciaPhoneFlash;
    public GameObject dectPhoneFlash;
    public GameObject bootsFlash;
    public GameObject daisyNoteFlash;
    public GameObject fayDiaryFlash;
    public GameObject sleepingPotionFlash;
    public GameObject meatFlash;
    public GameObject letterFlash;
    public GameObject busPassFlash;

    //mercia phone
    public GameObject phoneMenu;
    public GameObject messages;
    public GameObject callMenu;
    public GameObject internetMenu;
    public GameObject messageDave;
    public GameObject messageClairebear;

    public GameObject bobsNumber;
    public GameObject emptyNumber;

    //hide this when messages are open
    public GameObject menuToHideWhenMessagesOpen;


    //dect phone
    public GameObject dectDescription;
    public GameObject elfAnswer;
    public GameObject elfDisconnected;
    public GameObject directory;
    public GameObject callingElf;
    public GameObject callingBob;

    //inventory buttons
    public GameObject merciaPhoneBtn;
    public GameObject dectPhoneBtn;
    public GameObject dectPhoneBobBtn;
    public GameObject dectPhoneElfBtn;
    public GameObject bootsBtn;
    public GameObject daisyNoteBtn;
    public GameObject fayDiaryBtn;
    public GameObject sleepingPotionBtn;
    public GameObject meatBtn;
    public GameObject letterBtn;
    public GameObject busPassBtn;

    private bool bobPhoneNoOpen = false;
    private bool elfPhoneNoOpen = false;
    private bool bootsOpen = false;
    private bool daisyNoteOpen = false;
    private bool fayDiaryOpen = false;
    private bool sleepingPotionOpen = false;
    private bool meatOpen = false;


    /// <summary>
    /// These are public static, so they keep their values across instances and other scripts can
    /// read them directly. A true value records that the item's panel has been opened at least
    /// once, and newGame sets all nine back to false.
    /// </summary>
    public static bool merciaPhoneInfoViewed = false;
    public static bool dectPhoneInfoViewed = false;
    public static bool bootsInfoViewed = false;
    public static bool daisyNoteInfoViewed = false;
    public static bool fayDiaryInfoViewed = false;
    public static bool sleepingPotionInfoViewed = false;
    public static bool meatInfoViewed = false;
    public static bool letterInfoViewed = false;
    public static bool busPassInfoViewed = false;

    //item usage
    public static bool daisyNoteUsed = false;
    public static bool fayDiaryLenUsed = false;
    public static bool fayDiaryElfUsed = false;
    public static bool sleepingPotionUsed = false;
    public static bool meatUsed = false;

    public static bool phoneElfWoodsUsed = false;
    public static bool phoneBobUsed = false;

    public static bool letterUsed = false;


    //critical conditions
    conditions conditions;
    loadText loadText;
    soundFX soundFX;

    private void Awake()
    {
        // FindObjectOfType returns the first active object of each type in the loaded scenes, or
        // null if there is none, so one of each must exist when this component wakes.
        conditions = FindObjectOfType<conditions>();
        loadText = FindObjectOfType<loadText>();
        soundFX = FindObjectOfType<soundFX>();
    }
    /// <summary>
    /// Starts a fresh inventory. The mercia phone, letter and bus pass are owned, and only their
    /// three buttons show. The dect phone button is left as it is. Every viewed and used flag goes
    /// back to false.
    /// </summary>
    public void newGame()
    {
        conditions.merciaPhone = true;
        conditions.letter = true;
        conditions.busPass = true;

        dectPhoneBobBtn.SetActive(false);
        dectPhoneElfBtn.SetActive(false);
        merciaPhoneBtn.SetActive(true);
        bootsBtn.SetActive(false);
        daisyNoteBtn.SetActive(false);
        fayDiaryBtn.SetActive(false);
        sleepingPotionBtn.SetActive(false);
        meatBtn.SetActive(false);
        letterBtn.SetActive(true);
        busPassBtn.SetActive(true);

        merciaPhoneInfoViewed = false;
        dectPhoneInfoViewed = false;
        bootsInfoViewed = false;
        daisyNoteInfoViewed = false;
        fayDiaryInfoViewed = false;
        sleepingPotionInfoViewed = false;
        meatInfoViewed = false;
        letterInfoViewed = false;
        busPassInfoViewed = false;

        daisyNoteUsed = false;
        fayDiaryLenUsed = false;
        fayDiaryElfUsed = false;
        sleepingPotionUsed = false;
        meatUsed = false;

        phoneElfWoodsUsed = false;
        phoneBobUsed = false;

        letterUsed = false;
    }
    /// <summary>
    /// Shows bobsNumber exactly when conditions.bobPhoneNo is true, so calling it again at any time
    /// resyncs it.
    /// </summary>
    public void checkBobsNumber()
    {
        if(conditions.bobPhoneNo)
        {
            bobsNumber.SetActive(true);
        }
        else bobsNumber.SetActive(false);
    }

    //checkers
    public void checkEnableButtons()
    {
        //check letter
        if (conditions.letter)
        {
            // Each button mirrors one flag in conditions, shown when true and hidden when false,
            // so one call after any pickup or use brings the whole bar up to date.
            letterBtn.SetActive(true);
        }
        else letterBtn.SetActive(false);

        //check bus pass
        if (conditions.busPass)
        {
            busPassBtn.SetActive(true);
        }
        else busPassBtn.SetActive(false);
        //check mercia phone
        if (conditions.merciaPhone)
        {
            merciaPhoneBtn.SetActive(true);
        }
        else merciaPhoneBtn.SetActive(false);

        //check dect phone
        if (conditions.elfPhoneNo)
        {
            // The dect phone button follows conditions.elfPhoneNo. Its two call buttons are not
            // handled here; openDectPhone sets them.
            dectPhoneBtn.SetActive(true);
        }
        else dectPhoneBtn.gameObject.SetActive(false);
        //check boots
        if (conditions.boots)
        {
            bootsBtn.SetActive(true);
        }
        else bootsBtn.SetActive(false);
        //check daisy note
        if (conditions.daisyNote)
        {
            daisyNoteBtn.SetActive(true);
        }
        else daisyNoteBtn.SetActive(false);
        //check fay diary
        if (conditions.fayDiary)
        {
            fayDiaryBtn.SetActive(true);
        }
        else fayDiaryBtn.SetActive(false);
        //check sleeping potion
        if (conditions.sleepingPotion)
        {
            sleepingPotionBtn.SetActive(true);
        }
        else sleepingPotionBtn.SetActive(false);
        //check meat
        if (conditions.meat)
        {
            meatBtn.SetActive(true);
        }
        else meatBtn.SetActive(false);
    }

        //toggles
    

    public void openBusPass()
    {
        // openBusPass has no page check, so it only ever shows the panel.
        busPassFlash.SetActive(false);
        busPass.gameObject.SetActive(true);
        busPassInfoViewed = true;
    }

    public void closeBusPass()
    {
        busPass.gameObject.SetActive(false);
    }

    public void openLetter()
    {
        letterFlash.SetActive(false);
        letterInfoViewed = true;
        // On these six pages the letter is spent rather than read. For example, with pageNum
        // "1013" letterUsed is set, the story moves to "1015" and the letter panel stays closed.
        // On any other page, including 1015, the panel opens.
        if (loadText.pageNum == "1011" || loadText.pageNum == "1012" || loadText.pageNum == "1013" || loadText.pageNum == "1014" || loadText.pageNum == "1016" || loadText.pageNum == "1029")
        {
            // Turning sceneText off and then on makes Unity run OnDisable and OnEnable on its
            // components again before the page changes. The same pair comes before every
            // ChangeScene call in this class.
            sceneText.SetActive(false);
            sceneText.SetActive(true);
            letterUsed = true;
            loadText.pageNum = "1015";
            loadText.ChangeScene();
        }
        else letter.gameObject.SetActive(true);
    }

    public void closeLetter()
    {
        letter.gameObject.SetActive(false);
    }



    /// <summary>
    /// Each call first resets the phone to its description, with both call buttons and both call
    /// outcomes hidden. It then enables only the buttons that the current page allows, so buttons
    /// from an earlier opening never carry over.
    /// </summary>
    public void openDectPhone()
    {
        dectPhoneInfoViewed = true;
        dectPhoneFlash.SetActive(false);
        dectPhoneBobBtn.SetActive(false);
        dectPhoneElfBtn.SetActive(false);
        dectDescription.SetActive(true);
        elfAnswer.SetActive(false);
        elfDisconnected.SetActive(false);
        dectPhone.gameObject.SetActive(true);

        if (loadText.pageNum == "0901" || loadText.pageNum == "0904")
        {
            dectPhoneBobBtn.SetActive(true);
        }
        if (!conditions.visited0904 && loadText.pageNum == "0901")
        {
            dectPhoneBobBtn.SetActive(true);
        }

        if (loadText.pageNum == "0901")
        {
            dectPhoneElfBtn.SetActive(true);
        }
        // Bob can be called on pages 0901 and 0904. Elf can be called on 0901, and on the woods
        // pages 0101 to 0103 only until conditions.visited0107 is set.
        if (!conditions.visited0107)
        {
            if (loadText.pageNum == "0101" || loadText.pageNum == "0102" || loadText.pageNum == "0103")
            {
                dectPhoneElfBtn.SetActive(true);
            }
        }

    }

    /// <summary>
    /// Calling Bob closes the phone, records phoneBobUsed and moves the story straight to page
    /// 0905, with no calling screen.
    /// </summary>
    public void phoneBob()
    {
        dectPhone.gameObject.SetActive(false);
        phoneBobUsed = true;
        sceneText.SetActive(false);
        sceneText.SetActive(true);
        loadText.pageNum = "0905";
        loadText.ChangeScene();
    }

    /// <summary>
    /// Swaps the directory for the calling screen and picks the outcome by page. On 0101 to 0103
    /// the dial sound component is enabled, elfAnswer shows and phoneElfWoodsUsed is set. On 0901
    /// the engaged sound is enabled and elfDisconnected shows.
    /// </summary>
    public void phoneElf()
    {
        directory.SetActive(false);
        callingElf.SetActive(true);
        if (loadText.pageNum == "0101" || loadText.pageNum == "0102" || loadText.pageNum == "0103")
        {
            soundFX.phoneDial.enabled = true;
            elfAnswer.SetActive(true);
            phoneElfWoodsUsed = true;
        }
        if (loadText.pageNum == "0901")
        {
            soundFX.phoneEngaged.enabled = true;
            elfDisconnected.SetActive(true);
        }
    }

    /// <summary>
    /// Restores the directory for the next opening, then turns whichever call outcome is showing
    /// into a page jump: elfAnswer leads to 0107 and elfDisconnected to 0904. With neither showing,
    /// the phone just closes.
    /// </summary>
    public void closeDectPhone()
    {
        directory.SetActive(true);
        callingElf.SetActive(false);

        // The outcome panels are tested before dectPhone is hidden on the last line.
        // activeInHierarchy is false for anything under an inactive parent, so hiding the phone
        // first could make an active outcome read as inactive.
        if (elfAnswer.activeInHierarchy)
        {
            elfAnswer.SetActive(false);
            sceneText.SetActive(false);
            sceneText.SetActive(true);
            loadText.pageNum = "0107";
            loadText.ChangeScene();
        }
        if (elfDisconnected.activeInHierarchy)
        {
            elfDisconnected.SetActive(false);
            sceneText.SetActive(false);
            sceneText.SetActive(true);
            loadText.pageNum = "0904";
            loadText.ChangeScene();
        }

        dectPhone.gameObject.SetActive(false);
    }

    /// <summary>
    /// Always opens on the main menu with every sub-screen and message thread hidden, whatever was
    /// showing when the phone closed.
    /// </summary>
    public void openMerciaPhone()
    {
        merciaPhoneInfoViewed = true;
        merciaPhoneFlash.SetActive(false);
        merciaPhone.gameObject.SetActive(true);
        menuToHideWhenMessagesOpen.SetActive(true);

        phoneMenu.gameObject.SetActive(true);
        messages.gameObject.SetActive(false);
        callMenu.gameObject.SetActive(false);
        internetMenu.gameObject.SetActive(false);
        messageDave.gameObject.SetActive(false);
        messageClairebear.gameObject.SetActive(false);
    }

    public void closeMerciaPhone()
    {
        merciaPhone.gameObject.SetActive(false);
        messages.gameObject.SetActive(false);
        phoneMenu.gameObject.SetActive(false);
        callMenu.gameObject.SetActive(false);
        internetMenu.gameObject.SetActive(false);
        messageDave.gameObject.SetActive(false);
        messageClairebear.gameObject.SetActive(false);
    }

    /// <summary>
    /// Opening the message list also hides menuToHideWhenMessagesOpen. Only backToPhoneMenu and
    /// openMerciaPhone show it again.
    /// </summary>
    public void phoneCheckMessage()
    {
        callMenu.gameObject.SetActive(false);
        internetMenu.gameObject.SetActive(false);
        menuToHideWhenMessagesOpen.SetActive(false);
        messageDave.gameObject.SetActive(false);
        messageClairebear.gameObject.SetActive(false);
        messages.gameObject.SetActive(true);
    }

    public void phoneCall()
    {
        phoneMenu.gameObject.SetActive(false);
        callMenu.gameObject.SetActive(true);
    }

    public void phoneInternet()
    {
        phoneMenu.gameObject.SetActive(false);
        internetMenu.gameObject.SetActive(true);
    }

    public void phoneMessageDave()
    {
        messages.gameObject.SetActive(false);
        messageDave.gameObject.SetActive(true);
    }

    public void phoneMessageClairebear()
    {
        messages.gameObject.SetActive(false);
        messageClairebear.gameObject.SetActive(true);
    }

    public void backToPhoneMenu()
    {
        menuToHideWhenMessagesOpen.SetActive(true);
        phoneMenu.gameObject.SetActive(true);
        messages.gameObject.SetActive(false);
        callMenu.gameObject.SetActive(false);
        internetMenu.gameObject.SetActive(false);
        messageDave.gameObject.SetActive(false);
        messageClairebear.gameObject.SetActive(false);
    }


    //boots

    public void openBoots()
    {
        bootsInfoViewed = true;
        bootsFlash.SetActive(false);

        boots.gameObject.SetActive(true);
    }

    public void closeBoots()
    {
        boots.gameObject.SetActive(false);
    }

    //daisy note
    public void openDaisyNote()
    {
        daisyNoteInfoViewed = true;
        daisyNoteFlash.SetActive(false);
        // On pages 2301 to 2306 the note is handed over: daisyNoteUsed is set and the story moves
        // to 2307. Elsewhere, including on 2307, the note panel opens.
        if (loadText.pageNum == "2301" || loadText.pageNum == "2302" || loadText.pageNum == "2303" || loadText.pageNum == "2304" || loadText.pageNum == "2305" || loadText.pageNum == "2306")
        {
            sceneText.SetActive(false);
            sceneText.SetActive(true);
            daisyNoteUsed = true;
            loadText.pageNum = "2307";
            loadText.ChangeScene();
        }
        else daisyNote.gameObject.SetActive(true);
    }

    public void closeDaisyNote()
    {
        daisyNote.gameObject.SetActive(false);

    }

    //fay diary
    
    public void openFayDiary()
    {
        fayDiaryInfoViewed = true;
        fayDiaryFlash.SetActive(false);

        // Two groups of pages spend the diary. On 1701 to 1707, except 1704, both diary flags are
        // set and the story moves to 1704. On 2301 to 2305, 2307 and 2308, only fayDiaryLenUsed is
        // set and the story moves to 2306. On 1704, 2306 or any other page the panel opens. For
        // example, after the note moves the story to 2307, opening the diary there goes on to
        // 2306.
        if (loadText.pageNum == "1701" || loadText.pageNum == "1702" || loadText.pageNum == "1703" || loadText.pageNum == "1705" || loadText.pageNum == "1706" || loadText.pageNum == "1707")
        {
            fayDiaryElfUsed = true;
            sceneText.SetActive(false);
            sceneText.SetActive(true);
            fayDiaryLenUsed = true;
            loadText.pageNum = "1704";
            loadText.ChangeScene();
        }
        else if (loadText.pageNum == "2301" || loadText.pageNum == "2302" || loadText.pageNum == "2303" || loadText.pageNum == "2304" || loadText.pageNum == "2305" || loadText.pageNum == "2308" || loadText.pageNum == "2307")
        {
            fayDiaryLenUsed = true;
            sceneText.SetActive(false);
            sceneText.SetActive(true);
            fayDiaryLenUsed = true;
            loadText.pageNum = "2306";
            loadText.ChangeScene();
        }
        else fayDiary.gameObject.SetActive(true);
    }

    public void closeFayDiary()
    {
        fayDiary.gameObject.SetActive(false);
    }

    //sleeping potion

    public void openSleepingPotion()
    {
        sleepingPotionFlash.SetActive(false);
        sleepingPotionInfoViewed = true;
        // On 0801 or 0802 the potion is used and the story moves to 0804. Elsewhere its panel
        // opens.
        if (loadText.pageNum == "0801" || loadText.pageNum == "0802")
        {
            sceneText.SetActive(false);
            sceneText.SetActive(true);
            sleepingPotionUsed = true;
            loadText.pageNum = "0804";
            loadText.ChangeScene();
        }
        else sleepingPotion.gameObject.SetActive(true);
    }
    public void closeSleepingPotion()
    {
        sleepingPotion.gameObject.SetActive(false);
    }

    //slippery steak
    public void openMeat()
    {
        meatFlash.SetActive(false);

        meatInfoViewed = true;
        // On 0801, 0802 or 0804 the meat is used, and conditions.visited0804 picks the
        // destination: 0807 when it is set, 0805 when it is not. For example, if the potion moves
        // the story from 0801 to 0804 and visited0804 is then set, using the meat there leads to
        // 0807.
        if (loadText.pageNum == "0801" || loadText.pageNum == "0802" || loadText.pageNum == "0804")
        {
            meatUsed = true;
            if(conditions.visited0804)
            {
                sceneText.SetActive(false);
                sceneText.SetActive(true);
                loadText.pageNum = "0807";
                loadText.ChangeScene();
            }
            else
            {
                sceneText.SetActive(false);
                sceneText.SetActive(true);
                loadText.pageNum = "0805";
                loadText.ChangeScene();
            }

        }
        else meat.gameObject.SetActive(true);
    }
    public void closeMeat()
    {
        meat.gameObject.SetActive(false);
    }
}
