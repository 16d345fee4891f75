/*
 * Runs the story rules for each page change: checkConditions takes the requested page from
 * loadText.pageNum and the chapter prefix of loadText.lastpageNum, starts or cancels overlay
 * animations, picks a redirect from the static visited flags, sets the six choice flags, logs the
 * visit and item changes, and writes the chosen page back to loadText.pageNum. All story state is
 * public static, so it outlives any one instance and is read by other classes such as iconsUpdate.
 * Rules are evaluated before the visit is logged, so a page's first visit sees its own flag still
 * false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class conditions : MonoBehaviour
{
    /// <summary>
    /// specials hides this on every call: a page can match at most one of its page checks, so at
    /// least two else branches run.
    /// </summary>
    public Image fgHolder;

    /// <summary>
    /// Overlays moved by the coroutines below; specials deactivates all of them before starting any
    /// new animation.
    /// </summary>
    public Transform SlideElfIMG;
    public Transform SlideElfRoomIMG;
    public Transform SlideDaisyAngryIMG;
    public Transform SlideFayIMG;
    public Transform SlideOzzyIMG;
    public Transform SlideBobShirtlessIMG;
    public Transform disappearWovlesIMG;
    public Transform jumpZombieIMG;
    public Transform DeathIMG;

    public Sprite elf;

    /// <summary>
    /// Set by logPageVisit for the requested page; visited0101 is instead set by a 0205 visit with
    /// boots, and altPage also sets visited0810.
    /// </summary>
    public static bool visited0101;
    public static bool visited0104;
    public static bool visited0105;
    public static bool visited0107;

    public static bool visited0201;
    public static bool visited0202;
    public static bool visited0301;
    public static bool visited0402;
    public static bool visited0501;

    public static bool visited0702;


    public static bool visited0807;
    public static bool visited0803;

    public static bool visited1101;

    public static bool visited2001;

    public static bool visited2301;

    public static bool visited0804;
    public static bool visited0810;

    public static bool visited0904;

    public static bool visited1011;

    public static bool visited1017;

    public static bool visited1803;
    public static bool visited1025;

    public static bool visited1024;

    public static bool visited1604;

    public static bool visited1204;

    public static bool visited1701;

    public static bool visited1601;

    public static bool visited1906;

    public static bool visited1710;

    public static bool visited0604;

    public static bool visited1015;

    public static bool visited1026;

   

    /// <summary>
    /// Item flags granted or removed by logItems on fixed pages (boots also by altPage) and read by
    /// iconsUpdate.
    /// </summary>
    public static bool letter;
    public static bool busPass;
    public static bool merciaPhone;
    public static bool dectPhone;
    public static bool bobPhoneNo;
    public static bool elfPhoneNo;
    public static bool boots;
    public static bool daisyNote;
    public static bool fayDiary;
    public static bool sleepingPotion;
    public static bool meat;

    /// <summary>
    /// enableChoices sets all six true, then clears some; altChoices resets the three Alt flags to
    /// false each check.
    /// </summary>
    public static bool c1Enabled;
    public static bool c2Enabled;
    public static bool c3Enabled;
    public static bool c4Enabled;
    public static bool c5Enabled;
    public static bool c6Enabled;

    public static bool c1Alt;
    public static bool c2Alt;
    public static bool c3Alt;


    /// <summary>
    /// Set when the delayed 0205 jump scare starts, so a later visit in the right state shows the
    /// zombie immediately.
    /// </summary>
    public static bool jumpScarePlayed;

    string loadPage;
    /// <summary>
    /// Last cancellable coroutine; the next specials call stops it. slideWelcomeElf,
    /// slideBiteElfDeath and slideInwards are not stored here, so they keep running after a page
    /// change.
    /// </summary>
    IEnumerator lastRoutine;

    items items;
    soundFX soundFX;
    soundAmbi soundAmbi;
    soundMusic soundMusic;

    /// <summary>
    /// FindObjectOfType returns null when no such object exists, and the sound coroutines then fail
    /// when they touch it.
    /// </summary>
    private void Awake()
    {
        items = FindObjectOfType<items>();
        soundFX = FindObjectOfType<soundFX>();
        soundAmbi = FindObjectOfType<soundAmbi>();
        soundMusic = FindObjectOfType<soundMusic>();
    }

    /// <summary>
    /// The order matters: overlays and redirect run first and the logs last, and every step uses
    /// the requested page, since the redirect reaches loadText.pageNum only on the final line.
    /// </summary>
    public void checkConditions()
    {
        string pageNum = loadText.pageNum;
        // Chapter part of the previous page, e.g. "0803" gives "08"; a value shorter than two
        // characters makes Substring throw.
        string lastPageNum = loadText.lastpageNum.Substring(0, 2);

        // 1001 goes through every rule as 1011, so it loads as 1011 or one of its redirects and is
        // logged as 1011.
        if(pageNum == "1001")
            pageNum = "1011";

        specials(pageNum);
        altPage(pageNum, lastPageNum);
        enableChoices(pageNum);
        altChoices(pageNum);


        // After altPage, so a first visit is not redirected by itself: the first 0104 request
        // loads 0104, the next loads 0105.
        logPageVisit(pageNum);
        logItems(pageNum);

        loadText.pageNum = loadPage;

    }

    /// <summary>
    /// Tests the requested page, so a page that altPage later redirects still gets the requested
    /// page's animation.
    /// </summary>
    private void specials(string page)
    {
        // Null only before the first tracked coroutine has been started.
        if(lastRoutine != null)
            StopCoroutine(lastRoutine);

        SlideElfIMG.gameObject.SetActive(false);
        SlideElfRoomIMG.gameObject.SetActive(false);
        SlideDaisyAngryIMG.gameObject.SetActive(false);
        SlideFayIMG.gameObject.SetActive(false);
        SlideOzzyIMG.gameObject.SetActive(false);
        SlideBobShirtlessIMG.gameObject.SetActive(false);
        jumpZombieIMG.gameObject.SetActive(false);
        disappearWovlesIMG.gameObject.SetActive(false);
        DeathIMG.gameObject.SetActive(false);

        // With boots held and visited0101 false, the zombie appears after three seconds;
        // logPageVisit sets visited0101 in this same check, turning this branch off for later
        // visits.
        if (page == "0205")
        {
            if(visited0101 == false && boots == true)
            {
                lastRoutine = jumpScareRoutine();
                StartCoroutine(lastRoutine);
                jumpScarePlayed = true;
            }
            else if(visited0101 == false && jumpScarePlayed == true)
            {
                // Reached when the scare already started but visited0101 is false and boots are
                // not held.
                jumpZombieIMG.gameObject.SetActive(true);
            }
            else
            {
                jumpZombieIMG.gameObject.SetActive(false);
            }
        }

        // visited0107 is set later in this check, so only the first 0107 visit plays the elf
        // slide.
        if (page == "0107" && visited0107 == false)
        {
            StartCoroutine(slideWelcomeElf());
        }
        else if (page == "0107" && visited0107 == true)
        {
            fgHolder.gameObject.SetActive(false);
        }

        if(page == "0807")
        {
            // Tracked, so leaving 0807 within the fade cancels it.
            lastRoutine = moveWolvesRoutine();
            StartCoroutine(lastRoutine);
        }
        else
        {
            fgHolder.gameObject.SetActive(false);
        }

        if(page == "0905")
        {
            StartCoroutine(slideBiteElfDeath());
        }
        else
        {
            fgHolder.gameObject.SetActive(false);
        }

        if(page == "1018" || page == "1030")
        {
            lastRoutine = introduceOzzyRoutine();
            StartCoroutine(lastRoutine);
        }
        else
        {
            fgHolder.gameObject.SetActive(false);
        }

        if(page == "1710")
        {
            StartCoroutine(slideInwards());
        }
        else
        {
            SlideElfRoomIMG.gameObject.SetActive(false);
        }

        if (page == "1803")
        {
            lastRoutine = slideDaisyAngry();
            StartCoroutine(lastRoutine);
        }
        else
        {
            SlideDaisyAngryIMG.gameObject.SetActive(false);
        }

        if (!visited0810)
        {
            // Before 0810 is visited, 0803 or 0806 marks the potion and meat as unused again and
            // clears visited0804.
            if (page == "0803" || page == "0806")
            {
                items.sleepingPotionUsed = false;
                items.meatUsed = false;
                visited0804 = false;
            }
                

            // For 0803 after 0807, altPage runs next, redirects to 0810 and stops this fade
            // through lastRoutine before it darkens anything.
            if (page == "0803" || page == "0806" || page == "0902" || page == "0903")
            {
                lastRoutine = bawlAndDie();
                StartCoroutine(lastRoutine);
            }
        }
    }

    /// <summary>
    /// Chapter-15 pages test three independent flags, so several Alt flags can be true at once.
    /// </summary>
    private void altChoices(string page)
    {
        //by default these are false
        c1Alt = false;
        c2Alt = false;
        c3Alt = false;

        if (page == "0201" && visited0107)
        {
            c2Alt = true;
        }
        else if (page == "0202" && visited0107)
        {
            c2Alt = true;
        }
        else if (page == "0203" && visited0107)
        {
            c2Alt = true;
        }
        else if (page == "0205" && visited0107)
        {
            c2Alt = true;
        }

        // A two-character prefix contains "15" only when it equals "15", e.g. page "1503".
        if (page.Substring(0, 2).Contains("15") && visited1803)
        {
            c1Alt = true;
        }
            
        if (page.Substring(0, 2).Contains("15") && visited1710)
        {
            c2Alt = true;
        }
            
        if (page.Substring(0, 2).Contains("15") && visited0107)
        {
            c3Alt = true;
        }
    }

    private void enableChoices(string page)
    {
        c1Enabled = true;
        c2Enabled = true;
        c3Enabled = true;
        c4Enabled = true;
        c5Enabled = true;
        c6Enabled = true;

        // Until 1015 is visited, 1011 hides choices 5 and 6 and 1012 to 1014 hide 4 and 5.
        if (page == "1011" && visited1015 == false)
        {
            c5Enabled = false;
            c6Enabled = false;
        }
            
        else if (page == "1012" && visited1015 == false)
        {
            c4Enabled = false;
            c5Enabled = false;
        }
            
        else if (page == "1013" && visited1015 == false)
        {
            c4Enabled = false;
            c5Enabled = false;
        }
            
        else if (page == "1014" && visited1015 == false)
        {
            c4Enabled = false;
            c5Enabled = false;
        }

        // Before 1204 is visited most chapter-12 pages hide choice 5 (1210 hides 4); afterwards
        // the same pages hide choice 3.
        if (visited1204 == false)
        {
            if (page == "1201" || page == "1202" || page == "1205" || page == "1206" || page == "1207" || page == "1208" || page == "1209" || page == "1211" || page == "1212")
                c5Enabled = false;

            else if (page == "1210")
                c4Enabled = false;
        }

        if (visited1204)
        {
            if (page == "1201" || page == "1202" || page == "1205" || page == "1206" || page == "1207" || page == "1208" || page == "1209" || page == "1211" || page == "1212")
                c3Enabled = false;
        }
          
        if (page == "1601" && visited1604)
            c2Enabled = false;

        else if (page == "1602" && visited1604)
            c1Enabled = false;

        // 1901 sets choices 3 and 4 explicitly, swapping them once 1906 is visited.
        if (page == "1901" && visited1906 == false)
        {
            c3Enabled = true;
            c4Enabled = false;
        }
            
        else if (page == "1901" && visited1906 == true)
        {
            c3Enabled = false;
            c4Enabled = true;
        }
    }

    /// <summary>
    /// Runs on the requested page, not the redirect; 1017 removes letter and merciaPhone together,
    /// 1703 grants elfPhoneNo and dectPhone.
    /// </summary>
    private void logItems(string page)
    {
        if (page == "1017")
            conditions.letter = false;

        if (page == "0301")
            conditions.busPass = false;

        if (page == "0107")
            conditions.bobPhoneNo = true;

        if (page == "0810")
            conditions.boots = true;

        if (page == "1017")
            conditions.merciaPhone = false;

        if (page == "1024")
            conditions.daisyNote = true;

        if (page == "1604")
            conditions.fayDiary = true;

        if (page == "1703")
        {
            conditions.elfPhoneNo = true;
            conditions.dectPhone = true; 
        }

        if (page == "1803")
            conditions.sleepingPotion = true;

        if (page == "2203")
            conditions.meat = true;


    }

    /// <summary>
    /// Else-if chain: at most one flag per call; unlisted pages, and 0205 without boots, set
    /// nothing.
    /// </summary>
    private void logPageVisit(string page)
    {
        if (page == "0205" && boots == true)
            visited0101 = true;

        else if (page == "0104")
            visited0104 = true;

        else if (page == "0105")
            visited0105 = true;

        else if (page == "0107")
            visited0107 = true;



        else if (page == "0201")
            visited0201 = true;

        else if (page == "0202")
            visited0202 = true;

        else if (page == "0301")
            visited0301 = true;

        else if (page == "0402")
            visited0402 = true;

        else if (page == "0501")
            visited0501 = true;

        else if (page == "0604")
            visited0604 = true;

        
        
        else if (page == "0702")
            visited0702 = true;



        else if (page == "0803")
            visited0803 = true;

        else if (page == "0807")
            visited0807 = true;

        else if (page == "0810")
            visited0810 = true;



        else if (page == "0904")
            visited0904 = true;



        else if (page == "1101")
            visited1101 = true;



        else if (page == "2001")
            visited2001 = true;



        else if (page == "2301")
            visited2301 = true;

        else if (page == "0804")
            visited0804 = true;

        else if (page == "0810")
            visited0810 = true;

        else if (page == "1011")
            visited1011 = true;

        else if (page == "1017")
            visited1017 = true;

        else if (page == "1803")
            visited1803 = true;

        else if (page == "1025")
            visited1025 = true;

        else if (page == "1024")
            visited1024 = true;

        else if (page == "1604")
            visited1604 = true;

        else if (page == "1204")
            visited1204 = true;

        else if (page == "1701")
            visited1701 = true;

        else if (page == "1601")
            visited1601 = true;

        else if (page == "1906")
            visited1906 = true;

        else if (page == "1710")
            visited1710 = true;

        else if (page == "1015")
            visited1015 = true;

    }

    /// <summary>
    /// Sequential ifs on a local copy let redirects chain: with visited1011, visited1017 and
    /// visited1803 set, 1011 becomes 1029, then 1019, then 1023. lastPage is only a chapter prefix.
    /// </summary>
    private void altPage(string page, string lastPage)
    {
        // The first boots 0205 visit stays on 0101 because visited0101 is still false; later ones
        // go to 0102, or to 0108 after 0107.
        if (page == "0205" && conditions.boots == true)
            page = "0101";

        if (page == "0101" && visited0101 == true && visited0107 == false)
            page = "0102";

        if (page == "0101" && visited0107 == true)
            page = "0108";

        if (page == "0102" && visited0107 == true)
            page = "0108";




        if (page == "0104" && visited0104 == true)
            page = "0105";



        // Earlier 0101 or 0201 visits send 0201 to 0203 first, so the chapter-04 check applies
        // only when neither flag is set.
        if (page == "0201" && visited0101 == true)
            page = "0203";

        if (page == "0201" && visited0201 == true)
            page = "0203";

        if (page == "0201" && lastPage.Contains("04") == true)
            page = "0202";

        if (page == "0202" && visited0202 == true)
            page = "0203";




        if (page == "0301" && visited0301 == true)
            page = "0302";

        if (page == "0302" && visited0107 == true)
            page = "0312";

        if (page == "0305" && visited1101 == true)
            page = "0306";

        if (page == "0307" && visited1101 == true)
            page = "0308";




        if (page == "0402" && visited0402 == true)
            page = "0403";



        if (page == "0501" && visited0501 == true)
            page = "0502";



        // 0601 depends on the previous chapter and visited1101: from 05 it stays or becomes 0603,
        // from 10 it becomes 0602 or 0604; post redirects can still turn 0601 and 0603 into 0606.
        if (page == "0601" && lastPage.Contains("05") == true && visited1101 == false)
            page = "0601";

        else if (page == "0601" && lastPage.Contains("05") == true && visited1101 == true)
            page = "0603";
        else if (page == "0601" && lastPage.Contains("10") == true && visited1101 == false)
            page = "0602";
        else if (page == "0601" && lastPage.Contains("10") == true && visited1101 == true)
            page = "0604";

        if (page == "0604" && visited0604 == true)
            page = "0605";



        // Grants boots and marks 0810 here, then stops lastRoutine, the fade specials just started
        // for 0803.
        if (page == "0803" && visited0807 == true && visited0810 == false)
        {
            page = "0810";
            boots = true;
            visited0810 = true;
            StopCoroutine(lastRoutine);
        }
        else if (page == "0803" && visited0810 == true)
            page = "0809";


        // visited0804 is cleared on 0803 or 0806 before 0810, so this needs an 0804 visit since
        // then.
        if (page == "0805" && visited0804 == true)
            page = "0807";

        if (page == "1011" && visited1011 == true)
            page = "1029";

        if (page == "1029" && visited1017 == true)
            page = "1019";

        if (page == "1019" && visited1803 == true)
            page = "1023";

        if (page == "1023" && visited1025 == true)
            page = "1027";

        if (page == "1024" && visited1024 == true)
            page = "1028";

        if (page == "1101" && visited1101 == true)
            page = "1110";

        if (page == "1110" && visited1604 == true)
            page = "1111";

        if (page == "1201" && visited1204 == true)
            page = "1202";

        if (page == "1301" && visited0107 == true)
            page = "1302";

        if (page == "1701" && visited1701 == true)
            page = "1706";

        if (page == "1701" && visited0107 == true)
            page = "1708";

        if (page == "1706" && visited0107 == true)
            page = "1708";

        if (page == "2001" && visited2001 == true)
            page = "2002";

        if (page == "2301" && visited2301 == true)
            page = "2308";

        //post redirects

        if (page == "0701" && visited0702 == true)
            page = "0703";

        // Runs after the 0702 check, so visited0702 takes precedence for 0701.
        if (page == "0701" && visited0807 == true)
            page = "0704";

        if (page == "0601" && visited0107 == true)
            page = "0606";

        if (page == "0603" && visited0107 == true)
            page = "0606";

        if (page == "0801" && visited0807 == true)
            page = "0808";

        loadPage = page;

    }


    /// <summary>
    /// After three transparent seconds, every 0.1 seconds adds 6/255 alpha and lowers three outdoor
    /// volumes by 0.02, for at most 100 steps; alpha passes full opacity after 43 steps, and a
    /// volume of 1.0 reaches 0 after 50.
    /// </summary>
    IEnumerator bawlAndDie()
    {
        DeathIMG.gameObject.SetActive(true);
        DeathIMG.GetComponent<Image>().color = Color.clear;
        yield return new WaitForSeconds(3.0f);


        for (int i = 0; i < 100; i++)
        {
        

            yield return new WaitForSeconds(0.1f);
            DeathIMG.GetComponent<Image>().color = DeathIMG.GetComponent<Image>().color + new Color32(0, 0, 0, 6);
            soundMusic.outdoor.volume -= 0.02f;
            soundAmbi.outsideAmbi.volume -= 0.02f;
            soundAmbi.outsideZombieAmbi.volume -= 0.02f;

            if (DeathIMG.GetComponent<Image>().color  == Color.black)
                break;
        }
    }

    /// <summary>
    /// Sets the dog ambience to soundSettings.soundLevelAmbi, then lowers it 0.02 every 0.1 seconds
    /// for 60 steps, a drop of 1.2 over six seconds, and hides the wolves two seconds later.
    /// </summary>
    IEnumerator moveWolvesRoutine()
    {
        soundAmbi.outsideDogsAmbi.volume = soundSettings.soundLevelAmbi;

        disappearWovlesIMG.gameObject.SetActive(true);
        for (int i = 0; i < 60; i++)
        {


            yield return new WaitForSeconds(0.1f);
            soundAmbi.outsideDogsAmbi.volume -= 0.02f;
        }

        yield return new WaitForSeconds(2.0f);

        disappearWovlesIMG.gameObject.SetActive(false);
    }

    /// <summary>
    /// Stored in lastRoutine, so leaving within three seconds cancels it and specials hides the
    /// image.
    /// </summary>
    IEnumerator jumpScareRoutine()
    {

        yield return new WaitForSeconds(3.0f);
        jumpZombieIMG.gameObject.SetActive(true);
    }

    /// <summary>
    /// After eight seconds (footsteps at six), moves Ozzy right 6 units per step until x reaches
    /// -5, then snaps to the origin; each 0.01 s wait lasts at least a frame, so at 60 fps that is
    /// about 360 units per second.
    /// </summary>
    IEnumerator introduceOzzyRoutine()
    {
        SlideOzzyIMG.gameObject.SetActive(true);

        yield return new WaitForSeconds(6.0f);
        soundAmbi.indoorSFXAmbi.PlayOneShot(soundAmbi.footsteps);

        yield return new WaitForSeconds(2.0f);


        for (int i = 0; i < 1000; i++)
        {
            yield return new WaitForSeconds(0.01f);
            SlideOzzyIMG.position = SlideOzzyIMG.position + new Vector3(6.0f, 0, 0);

            if (SlideOzzyIMG.position.x >= -(5.0f))
            {
                SlideOzzyIMG.position = new Vector3(0, 0, 0);
                break;
            }

        }
    }

    /// <summary>
    /// After three seconds slides left 20 units per step until x is at most 0, then enables
    /// doorSlam for one second.
    /// </summary>
    IEnumerator slideDaisyAngry()
    {
        SlideDaisyAngryIMG.gameObject.SetActive(true);
        yield return new WaitForSeconds(3.0f);
        for (int i = 0; i < 1000; i++)
        {
            yield return new WaitForSeconds(0.01f);
            SlideDaisyAngryIMG.position = SlideDaisyAngryIMG.position + new Vector3(-20f, 0, 0);

            if (SlideDaisyAngryIMG.position.x <= (0))
                break;
        }

        yield return new WaitForSeconds(2.0f);

        soundFX.doorSlam.enabled = true;

        yield return new WaitForSeconds(1.0f);

        soundFX.doorSlam.enabled = false;
    }

    /// <summary>
    /// After 15 seconds slides left 6 units per step until x is at most 0; every slide loop stops
    /// after 1000 steps at most.
    /// </summary>
    IEnumerator slideInwards()
    {
        SlideElfRoomIMG.gameObject.SetActive(true);

        yield return new WaitForSeconds(15.0f);

        for (int i = 0; i < 1000; i++)
        {
            yield return new WaitForSeconds(0.01f);
            SlideElfRoomIMG.position = SlideElfRoomIMG.position + new Vector3(-6f, 0, 0);

            if (SlideElfRoomIMG.position.x <= (0))
                break;

        }
    }

    /// <summary>
    /// Elf slides in to x 0; 15 seconds later Fay slides right until x reaches twice her
    /// sizeDelta.x (400 for 200); 15 seconds after that the elf slides out to minus its
    /// sizeDelta.x.
    /// </summary>
    IEnumerator slideWelcomeElf()
    {
        SlideFayIMG.gameObject.SetActive(true);
        SlideElfIMG.gameObject.SetActive(true);

        for (int i = 0; i < 1000; i++)
        {
            yield return new WaitForSeconds(0.01f);
            SlideElfIMG.position = SlideElfIMG.position + new Vector3(6f, 0, 0);

            if (SlideElfIMG.position.x >= (0))
                break;

        }

        yield return new WaitForSeconds(15.0f);
        for (int i = 0; i < 1000; i++)
        {
            yield return new WaitForSeconds(0.01f);
            SlideFayIMG.position = SlideFayIMG.position + new Vector3(10f, 0, 0);

            if (SlideFayIMG.position.x >= (SlideFayIMG.GetComponent<RectTransform>().sizeDelta.x * 2))
                break;
        }
        yield return new WaitForSeconds(15.0f);
        for (int i = 0; i < 1000; i++)
        {
            yield return new WaitForSeconds(0.01f);
            SlideElfIMG.position = SlideElfIMG.position + new Vector3(-6f, 0, 0);

            if (SlideElfIMG.position.x <= -(SlideElfIMG.GetComponent<RectTransform>().sizeDelta.x))
                break;
        }

    }

    /// <summary>
    /// biteDeath stays disabled until the end: Fay sits at the origin, the image slides right to x
    /// 0 after ten seconds, and five seconds later both slide left.
    /// </summary>
    IEnumerator slideBiteElfDeath()
    {
        soundFX.biteDeath.enabled = false;

        SlideBobShirtlessIMG.gameObject.SetActive(true);
        SlideFayIMG.gameObject.SetActive(true);
        SlideFayIMG.position = new Vector3(0, 0, 0);
        yield return new WaitForSeconds(10.0f);

        for (int i = 0; i < 1000; i++)
        {
            yield return new WaitForSeconds(0.01f);
            SlideBobShirtlessIMG.position = SlideBobShirtlessIMG.position + new Vector3(6f, 0, 0);

            if (SlideBobShirtlessIMG.position.x >= (0))
                break;

        }

        yield return new WaitForSeconds(5.0f);

        for (int i = 0; i < 1000; i++)
        {
            yield return new WaitForSeconds(0.01f);
            SlideBobShirtlessIMG.position = SlideBobShirtlessIMG.position + new Vector3(-6f, 0, 0);
            SlideFayIMG.position = SlideFayIMG.position + new Vector3(-6f, 0, 0);
            
            // Both images move left here, so the loop ends once Fay is out of view on the left.
            if (SlideFayIMG.position.x <= -(SlideFayIMG.GetComponent<RectTransform>().sizeDelta.x))
                break;
        }

        soundFX.biteDeath.enabled =true;
    }

}
