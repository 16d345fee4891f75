/*
 * Refreshes item icons for the page in loadText.pageNum: changeIcons first updates each item's
 * flash by where it can be used, then lights the flash of an item picked up there. A held, unused
 * item's flash turns on on its pages and turns off elsewhere only once items reports its info
 * viewed, otherwise keeping its last state.
 */
using UnityEngine;
using UnityEngine.UI;

public class iconsUpdate : MonoBehaviour
{
    public GameObject letterFlash;
    public GameObject merciaPhoneFlash;
    public GameObject dectPhoneFlash;
    public GameObject bootsFlash;
    public GameObject daisyNoteFlash;
    public GameObject fayDiaryFlash;
    public GameObject sleepingPotionFlash;
    public GameObject meatFlash;
    public GameObject code;


    public GameObject lockedDoor;

    /// <summary>
    /// Pickup runs second, so it can relight a flash the usage pass just hid.
    /// </summary>
    public void changeIcons()
    {
        string pageNum = loadText.pageNum;

        pagesItemsGetUsedOn(pageNum);
        pagesItemsArePickedUpOn(pageNum);
    }

    /// <summary>
    /// Else-if chain: at most one flash per page; both 0107 and 1703 light dectPhoneFlash.
    /// </summary>
    void pagesItemsArePickedUpOn(string page)
    {
        if (page == "0107")
            dectPhoneFlash.SetActive(true);

      
        else if (page == "0810")
            bootsFlash.SetActive(true);

        else if (page == "1024")
            daisyNoteFlash.SetActive(true);

        else if (page == "1604")
            fayDiaryFlash.SetActive(true);

        else if (page == "1703")
            dectPhoneFlash.SetActive(true);

        else if (page == "1803")
            sleepingPotionFlash.SetActive(true);

        else if (page == "2203")
            meatFlash.SetActive(true);
    }

    void pagesItemsGetUsedOn(string page)
    {
   

        // Depends only on items.letterUsed, not on whether conditions.letter is held.
        if (items.letterUsed == false)
        {
            if (page == "1011" || page == "1012" || page == "1013" || page == "1014" || page == "1016" || page == "1029")
                letterFlash.SetActive(true);
            else if (items.letterInfoViewed == true)
                letterFlash.SetActive(false);
        }

        // No used flag here: lit only on 1401 with merciaPhone held, and otherwise turned off once
        // its info is viewed, held or not.
        if (page == "1401" && conditions.merciaPhone == true)        
            merciaPhoneFlash.SetActive(true);        
        else if (items.merciaPhoneInfoViewed == true)
            merciaPhoneFlash.SetActive(false);

        if (conditions.sleepingPotion == true && items.sleepingPotionUsed == false)
        {
            if (page == "0801" || page == "0802")
                sleepingPotionFlash.SetActive(true);
            else if (items.sleepingPotionInfoViewed == true)
                sleepingPotionFlash.SetActive(false);
        }

        if (conditions.meat == true && items.meatUsed == false)
        {
            if (page == "0801" || page == "0802" || page == "0804")
                meatFlash.SetActive(true);
            else if (items.meatInfoViewed == true)
                meatFlash.SetActive(false);
        }

        // Logs the page to the console on every call while dectPhone is held.
        if (conditions.dectPhone == true)
        {
            Debug.Log("page = " +  page);
            if (page == "0904" || page == "0901" || page == "0101" || page == "0102" || page == "0103" )
                dectPhoneFlash.SetActive(true);
            else if (items.dectPhoneInfoViewed == true)
                dectPhoneFlash.SetActive(false);
        }

        // Both blocks write fayDiaryFlash and the 23xx block runs last, so when both apply it
        // decides the final state.
        if (conditions.fayDiary == true)
        {
            if (items.fayDiaryElfUsed == false)
            {
                if (page == "1701" || page == "1702" || page == "1703" || page == "1705" || page == "1706" || page == "1707")
                    fayDiaryFlash.SetActive(true);
                else if (items.fayDiaryInfoViewed == true)
                    fayDiaryFlash.SetActive(false);
            }

            if (items.fayDiaryLenUsed == false)
            {
                if (page == "2301" || page == "2302" || page == "2303" || page == "2304" || page == "2305" || page == "2307" || page == "2308")
                    fayDiaryFlash.SetActive(true);
                else if (items.fayDiaryInfoViewed == true)
                    fayDiaryFlash.SetActive(false);
            }

        }

        if (conditions.daisyNote == true  && items.daisyNoteUsed == false)
        {
            if (page == "2301" || page == "2302" || page == "2303" || page == "2304" || page == "2305" || page == "2306")
                daisyNoteFlash.SetActive(true);
            else if (items.daisyNoteInfoViewed == true)
                daisyNoteFlash.SetActive(false);
        }

        // code shows only on 1904 to 1906 and lockedDoor only on 2401 and 1026, whatever items are
        // held.
        if (page == "1904" || page == "1905" || page == "1906")
            code.SetActive(true);
        else
            code.SetActive(false);




        if (page == "2401" || page == "1026")
        {
            lockedDoor.SetActive(true);
        }
        else 
        {
            lockedDoor.SetActive(false);
        }

    }


}
