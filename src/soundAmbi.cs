/*
 * Chooses and cross-fades the looping ambience for each story page, using page codes whose first
 * two characters pick an area. checkAmbi resets the static area flags, finds the loop now audible,
 * picks the next loop from the page, fades only when the loop changes, then handles the clock,
 * random indoor noises and timed fades. soundSettings reads the static flags to decide which loop
 * a volume change reaches, and levels come from soundSettings.soundLevelAmbi.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class soundAmbi : MonoBehaviour
{
    public AudioSource noAmbi, cryptAmbi, cryptZombieAmbi, outsideAmbi, insideAmbi, outsideDogsAmbi, outsideZombieAmbi, clock;
    public static bool clockBool;
    private int randomWait, randomSound;
    private AudioClip randomSFX;
    public AudioSource indoorSFXAmbi;
    public AudioClip floorCreak, footsteps, cough;

    public static bool noAmbiBool, cryptBool, cryptZombieBool, outsideBool, insideBool, outsideDogsBool, outsideZombieBool, deathNoAmbi;


    private AudioSource fadeOutAmbi, fadeInAmbi;
    private IEnumerator lastRoutine, ambiRoutine;

    private void Awake()
    {
        // A placeholder fade from the silent source to itself, so the first StopCoroutine in
        // checkToRunFade has a routine to stop.
        ambiRoutine = fadeOutInMusic(noAmbi, noAmbi);
    }

    public void checkAmbi(string page)
    {
        // currentAmbi must read volumes before nextPageAmbi runs, because nextPageAmbi can zero or
        // raise outsideDogsAmbi.volume directly; special runs last because it reads insideBool.
        clearBools();
        currentAmbi();
        nextPageAmbi(page);

        checkToRunFade();



        
        special(page);
    }

    private void clearBools()
    {
        cryptBool = false;
        cryptZombieBool = false;
        outsideBool = false;
        insideBool = false;
        outsideDogsBool = false;
        outsideZombieBool = false;
        clockBool = false;
    }
    /// <summary>
    /// The outgoing loop is the first nonzero-volume source in this order.
    /// </summary>
    private void currentAmbi()
    {
        // fadeInAmbi defaults to the silent source, so a page that no rule in nextPageAmbi matches
        // fades the current loop out to nothing.
        fadeOutAmbi = noAmbi;
        fadeInAmbi = noAmbi;

        if (cryptAmbi.volume != 0)
        {
            fadeOutAmbi = cryptAmbi;            
        }
        else if (cryptZombieAmbi.volume != 0)
        {
            fadeOutAmbi = cryptZombieAmbi;            
        }
        else if (outsideAmbi.volume != 0)
        {
            fadeOutAmbi = outsideAmbi;            
        }
        else if (outsideDogsAmbi.volume != 0)
        {
            fadeOutAmbi = outsideDogsAmbi;            
        }
        else if (outsideZombieAmbi.volume != 0)
        {
            fadeOutAmbi = outsideZombieAmbi;           
        }
        else if (insideAmbi.volume != 0)
        {
            fadeOutAmbi = insideAmbi;
        }
        


    }

    private void nextPageAmbi(string page)
    {
        string pageB = page.Substring(0, 2);

        // On these three pages the previous page's code from loadText.lastpageNum picks the
        // ambience, so the area loop carries over.
        if(page == "0104" || page == "0105" || page == "0106")
        {
            pageB = loadText.lastpageNum.Substring(0, 2);
            page = loadText.lastpageNum;
        }

        // Rules run top to bottom and each match clears the flags again, so later rules win: page
        // "0101" matches area "01" as outside, then the zombie rule; page "2003" matches inside,
        // then crypt-zombie.
        if (pageB == "01" || pageB == "02" || pageB == "03" || pageB == "04" || pageB == "05" || pageB == "06" || pageB == "07" || pageB == "14")
        {
            clearBools();
            outsideBool = true;
            fadeInAmbi = outsideAmbi;
        }
        if(page == "0901" || page == "0904" || page == "0905" || page == "0906")
        {
            clearBools();
            outsideBool = true;
            fadeInAmbi = outsideAmbi;
        }

        if (pageB == "10" || pageB == "11" || pageB == "12" || pageB == "13" || pageB == "15" || pageB == "16" || pageB == "17" || pageB == "18" || pageB == "20" || pageB == "24")
        {
            clearBools();
            insideBool = true;
            fadeInAmbi = insideAmbi;
        }

        if (pageB == "19")
        {
            clearBools();
            cryptBool = true;
            fadeInAmbi = cryptAmbi;
        }
        if (pageB == "20" || pageB == "21" || pageB == "22")
        {
            clearBools();
            cryptZombieBool = true;
            fadeInAmbi = cryptZombieAmbi;
        }

        // The dog loop is layered on without clearing flags or fading, set straight to the
        // ambience level on its pages and to 0 elsewhere while conditions.visited0807 is false; on
        // page "0702" both outsideBool and outsideDogsBool end up true.
        if (!conditions.visited0807)
        {
            outsideDogsAmbi.volume = 0;
            if (page == "0702" || page == "0703" || page == "0801" || page == "0802" || page == "0804" || page == "0805" || page == "0807")
            {
                outsideDogsBool = true;
                outsideDogsAmbi.volume = soundSettings.soundLevelAmbi;
            }
            if (pageB == "23")
            {
                outsideDogsBool = true;
                outsideDogsAmbi.volume = soundSettings.soundLevelAmbi;
            }
        }

        if(page == "0101" || page == "0102" || page == "0103" || page == "0901")
        {
            clearBools();
            outsideZombieBool = true;
            fadeInAmbi = outsideZombieAmbi;
        }

        if (page == "0108")
        {
            clearBools();
            outsideBool = true;
            fadeInAmbi = outsideAmbi;
        }

        if (page == "0803" || page == "0806" || page == "0902" || page == "0903")
        {
            clearBools();
            noAmbiBool = true;
            fadeInAmbi = noAmbi;
            deathNoAmbi = true;
        }

        if(page == "END.")
        {
            clearBools();
            noAmbiBool = true;
            fadeInAmbi = noAmbi;
        }
    }

    private void checkToRunFade()
    {
        // Each level lets the fade through unless the outgoing loop is the one whose flag was just
        // set, which then keeps playing; insideAmbi has no such check, so inside-to-inside pages
        // run a fade whose equal steps on one source offset each other.
        if(fadeOutAmbi != cryptAmbi || (fadeOutAmbi == cryptAmbi && !cryptBool))
        {
            if (fadeOutAmbi != cryptZombieAmbi || (fadeOutAmbi == cryptZombieAmbi && !cryptZombieBool))
            {
                if (fadeOutAmbi != outsideAmbi || (fadeOutAmbi == outsideAmbi && !outsideBool))
                {
                    if (fadeOutAmbi != outsideDogsAmbi || (fadeOutAmbi == outsideDogsAmbi && !outsideDogsBool))
                    {
                        if (fadeOutAmbi != outsideZombieAmbi || (fadeOutAmbi == outsideZombieAmbi && !outsideZombieBool))
                        {
                            // A fade still running from an earlier page stops, so two never fight.
                            StopCoroutine(ambiRoutine);
                            ambiRoutine = fadeOutInMusic(fadeOutAmbi, fadeInAmbi);
                            StartCoroutine(ambiRoutine);
                        }
                    }
                }
                   
            }
        }
    }

    IEnumerator fadeOutInMusic(AudioSource fadeOut, AudioSource fadeIn)
    {
        // Thirty steps of 0.05 every 0.1 seconds take 3 seconds; at a level of 0.5 the outgoing
        // loop reaches 0 and the incoming 0.5 after ten steps, and the clamp holds it there.
        for (int i = 0; i < 30; i++)
        {
            yield return new WaitForSeconds(.1f);
            fadeOut.volume -= 0.05f;
            fadeIn.volume += 0.05f;

            if (fadeIn.volume >= soundSettings.soundLevelAmbi)
            {
                fadeIn.volume = soundSettings.soundLevelAmbi;
            }

        }
    }

    private void special(string page)
    {
        // Stops a pending indoor noise or timed fade from the previous page so it cannot fire on
        // this one.
        if(lastRoutine != null)
        {
            StopCoroutine(lastRoutine);
        }

        string pageB = page.Substring(0, 2);
        if (pageB == "11" || pageB == "12")
        {
            clock.volume = soundSettings.soundLevelAmbi;
            clock.enabled = true;
            clockBool = true;
        }
        else
        {
            clock.enabled = false;
        }

        if(insideBool)
        {
            // Integer Random.Range excludes the upper bound, giving a wait of 15 to 29 seconds and
            // a sound index of 0, 1 or 2.
            randomWait = Random.Range(15, 30);
            randomSound = Random.Range(0, 3);
            lastRoutine = inside();
            StartCoroutine(lastRoutine);
        }
        
        // On this page the zombie loop gives way to the plain outside loop after 15 seconds; on
        // page "0807" the dog loop does so after 10.
        if (page == "0107")
        {
            lastRoutine = special0107();
            StartCoroutine(lastRoutine);
        }

        if (page == "0807")
        {
            lastRoutine = special0807();
            StartCoroutine(lastRoutine);
        }

    }

    IEnumerator special0107()
    {
        yield return new WaitForSeconds(15f);
        StartCoroutine(fadeOutInMusic(outsideZombieAmbi, outsideAmbi));
        
    }

    IEnumerator special0807()
    {
        yield return new WaitForSeconds(10f);

        StartCoroutine(fadeOutInMusic(outsideDogsAmbi, outsideAmbi));
    }

    IEnumerator inside()
    {
        yield return new WaitForSeconds(randomWait);

        if (randomSound == 0)
        {
            randomSFX = footsteps;
        }
        else if (randomSound == 1)
        {
            randomSFX = floorCreak;
        }
        else if (randomSound == 2)
        {
            randomSFX = cough;
        }

        indoorSFXAmbi.PlayOneShot(randomSFX);
        yield return new WaitForSeconds(5f);
    }
}
