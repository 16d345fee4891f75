/*
 * Starts the one-off sounds tied to a story page by switching AudioSources on. checkSFX first
 * disables the twelve page-event sources, then enables those whose page code, and in some cases a
 * flag on conditions, matches the new page. The five puzzle sources, comboClick through beep, are
 * not touched here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class soundFX : MonoBehaviour
{
    public AudioSource item, bell, biteDeath, doorSlam, electric, splash, squelch, creakyDoor, bookpages, computer, phoneDial, phoneEngaged, comboClick, comboSuccess, doorClick, doorLockOpen, beep;


    public void checkSFX(string page)
    {
        // Clearing first leaves only this page's sources on, so nothing enabled for the previous
        // page carries over.
        item.enabled = false;
        bell.enabled = false;
        biteDeath.enabled = false;
        doorSlam.enabled = false;
        electric.enabled = false;
        splash.enabled = false;
        squelch.enabled = false;
        creakyDoor.enabled = false;
        bookpages.enabled = false;
        computer.enabled = false;
        phoneDial.enabled = false;
        phoneEngaged.enabled = false;


        if (page == "0905")
        {
            phoneDial.enabled = true;
        }
        if(page == "2007")
        {
            computer.enabled = true;
        }
        if (page == "1106" || page == "1206" || page == "1207" || page == "1208" || page == "1209" || page == "1211" || page == "1212" || page == "2004" || page == "2005" || page == "2006")
        {
            bookpages.enabled = true;
            
        }
        if (page == "0810" || page == "1204")
        {
            creakyDoor.enabled = true;
        }

        // Page codes in this chain differ, so at most one branch enables the pickup sound; each
        // fires only while its conditions flag has the tested value, for example page "0810" only
        // while conditions.boots is false.
        if(page == "0107" && !conditions.bobPhoneNo)
        {
            item.enabled = true;
        }
        else if(page == "0810" && !conditions.boots)
        {
            item.enabled = true;
        }
        else if (page == "1017" && conditions.merciaPhone)
        {
            item.enabled = true;
        }
        else if (page == "1024" && !conditions.daisyNote)
        {
            item.enabled = true;
        }
        else if (page == "1604" && !conditions.fayDiary)
        {
            item.enabled = true;
        }
        else if (page == "1703" && !conditions.elfPhoneNo)
        {
            item.enabled = true;
        }
        else if (page == "1803" && !conditions.sleepingPotion)
        {
            item.enabled = true;
        }
        else if (page == "2203" && !conditions.meat)
        {
            item.enabled = true;
        }
        
        

        // The bell and both electric sounds are gated on their page not yet being marked visited
        // in conditions.
        if (page == "0301" && !conditions.visited0301)
        {
            bell.enabled = true;
            
        }
        if (!conditions.visited0104 && page == "0104")
        {
            electric.enabled = true;
            
        }
        if (!conditions.visited0402 && page == "0402")
        {
            electric.enabled = true;
            
        }

        // Page "0106" enables both splash and squelch.
        if (page == "0106" || page == "0204")
        {
            splash.enabled = true;
            
        }
        if (page == "0106" || page == "0205")
        {
            squelch.enabled = true;
            
        }

        if (page == "0803" || page == "0806")
        {
            StartCoroutine(death());
        }


    }

    /// <summary>
    /// On the two death pages the door creaks at once, and one second later the bite sound follows
    /// only while conditions.visited0807 is false.
    /// </summary>
    IEnumerator death()
    {
        creakyDoor.enabled = true;
        yield return new WaitForSeconds(1f);
        if (!conditions.visited0807)
        {
            biteDeath.enabled = true;
        }
    }
}
