/*
 * Holds the three volume levels as static fields shared with the title screen, and pushes slider
 * values into the game's music, ambience and effect sources. Awake finds the soundMusic, soundAmbi
 * and soundFX objects, copies the stored levels into the scrollbars and applies them at once.
 * Mute-all saves the bar values and zeroes the bars, and each bar-click handler clears the mute
 * flags and unmutes its group of sources.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class soundSettings : MonoBehaviour
{
    public static bool gameLoaded;
    /// <summary>
    /// Being static, these flags and levels survive scene loads, so the title screen and the game
    /// share one mute state.
    /// </summary>
    public static bool muteAllBool, muteMusicBool = false, muteAmbiBool = false, muteSFXBool = false;
    public AudioSource click, hover;

    public GameObject muteAllBtn;
    public Scrollbar soundBarMusic, soundBarAmbi, soundBarSFX;



    /// <summary>
    /// Each Saved value holds its bar position from when mute-all was switched on, ready for
    /// restoring when it is switched off.
    /// </summary>
    public static float soundLevelMusic, soundLevelMusicSaved, soundLevelAmbi, soundLevelAmbiSaved, soundLevelSFX, soundLevelSFXSaved;

    private soundMusic soundMusic;
    private soundAmbi soundAmbi;
    private soundFX soundFX;
    private void Awake()
    {
        // Tells soundSettingsTitle that levels have been set, so returning to the title keeps them
        // instead of resetting to 0.5.
        gameLoaded = true;

        soundMusic = FindObjectOfType<soundMusic>();
        soundAmbi = FindObjectOfType<soundAmbi>();
        soundFX = FindObjectOfType<soundFX>();

        soundBarMusic.value = soundLevelMusic;
        soundBarAmbi.value = soundLevelAmbi;
        soundBarSFX.value = soundLevelSFX;

        musicScroll();
        ambiScroll();
        sfxScroll();
    }
    public void muteAll()
    {
        muteAllBtn.SetActive(false);
        muteAllBtn.SetActive(true);

        // Turning on saves the current bar values before zeroing the bars, and turning off moves
        // them back, so a second toggle restores the levels held at the first.
        if (!muteAllBool)
        {
            muteAllBool = true;
            muteMusicBool = true;
            muteAmbiBool = true;
            muteSFXBool = true;

            soundLevelMusicSaved = soundBarMusic.value;
            soundLevelAmbiSaved = soundBarAmbi.value;
            soundLevelSFXSaved = soundBarSFX.value;

            soundBarMusic.value = 0;
            soundBarAmbi.value = 0;
            soundBarSFX.value = 0;           
        }
        else
        {
            muteAllBool = false;
            muteMusicBool = false;
            muteAmbiBool = false;
            muteSFXBool = false;
            


            soundBarMusic.value = soundLevelMusicSaved;
            soundBarAmbi.value = soundLevelAmbiSaved;
            soundBarSFX.value = soundLevelSFXSaved;


            
            
        }
    }
    /// <summary>
    /// Only the track for the current area is set, so the silent track stays at 0 for the next
    /// cross-fade; neither is set while the end track plays.
    /// </summary>
    public void musicScroll()
    {
        soundLevelMusic = soundBarMusic.value;

        if (soundMusic.outdoorBool)
        {
            soundMusic.outdoor.volume = soundLevelMusic;
        }
        else if (!soundMusic.endMusic.enabled)
        {
            soundMusic.indoor.volume = soundLevelMusic;
        }

        // The end track follows the level in every case, so it plays at the current level once
        // soundMusic enables it.
        soundMusic.endMusic.volume = soundLevelMusic;
    }

    public void ambiScroll()
    {
        soundLevelAmbi = soundBarAmbi.value;

        // Only the first set flag in this order gets the level: where outsideBool and
        // outsideDogsBool are both true, outsideAmbi is set and the dog loop keeps what soundAmbi
        // gave it.
        if (soundAmbi.cryptBool)
        {
            soundAmbi.cryptAmbi.volume = soundLevelAmbi;
        }
        else if (soundAmbi.cryptZombieBool)
        {
            soundAmbi.cryptZombieAmbi.volume = soundLevelAmbi;
        }
        else if (soundAmbi.outsideBool)
        {
            soundAmbi.outsideAmbi.volume = soundLevelAmbi;
        }
        else if (soundAmbi.insideBool)
        {
            soundAmbi.insideAmbi.volume = soundLevelAmbi;
        }
        else if (soundAmbi.outsideDogsBool)
        {
            soundAmbi.outsideDogsAmbi.volume = soundLevelAmbi;
        }
        else if (soundAmbi.outsideZombieBool)
        {
            soundAmbi.outsideZombieAmbi.volume = soundLevelAmbi;
        }

        // The random indoor noises and every page-event sound from soundFX follow the ambience
        // level, not the effects level.
        soundAmbi.indoorSFXAmbi.volume = soundLevelAmbi;

        // The clock is updated only while in use; soundAmbi sets its volume again whenever it
        // switches the clock on.
        if (soundAmbi.clockBool)
        {
            soundAmbi.clock.volume = soundLevelAmbi;
        }


        //soundFX
        soundFX.item.volume = soundLevelAmbi;
        soundFX.bell.volume = soundLevelAmbi;
        soundFX.biteDeath.volume = soundLevelAmbi;
        soundFX.doorSlam.volume = soundLevelAmbi;
        soundFX.electric.volume = soundLevelAmbi;
        soundFX.splash.volume = soundLevelAmbi;
        soundFX.squelch.volume = soundLevelAmbi;
        soundFX.creakyDoor.volume = soundLevelAmbi;
        soundFX.bookpages.volume = soundLevelAmbi;
        soundFX.computer.volume = soundLevelAmbi;
        soundFX.phoneDial.volume = soundLevelAmbi;
        soundFX.phoneEngaged.volume = soundLevelAmbi;
    }

    public void sfxScroll()
    {
        soundLevelSFX = soundBarSFX.value;

        // Only the five puzzle sources and the click and hover sounds follow the effects level.
        soundFX.comboClick.volume = soundLevelSFX;
        soundFX.comboSuccess.volume = soundLevelSFX;
        soundFX.doorClick.volume = soundLevelSFX;
        soundFX.doorLockOpen.volume = soundLevelSFX;
        soundFX.beep.volume = soundLevelSFX;



        //Click & Hover
        click.volume = soundLevelSFX;
        hover.volume = soundLevelSFX;
    }

    public void musicBarClick()
    {
        // Moving a bar ends the mute-all state unless the selected object is named "MuteAll";
        // muteAllBool is also left unchanged when nothing is selected.
        if(EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject.transform.name != "MuteAll")
        {
            muteAllBool = false;
        }
        muteMusicBool = false;

        soundMusic.outdoor.mute = false;
        soundMusic.indoor.mute = false;
        soundMusic.endMusic.mute = false;
    }

    public void ambiBarClick()
    {
        if (EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject.transform.name != "MuteAll")
        {
            muteAllBool = false;
        }
        muteAmbiBool = false;

        // Unmutes the same group whose volumes ambiScroll sets, plus the silent source.
        soundAmbi.noAmbi.mute = false;
        soundAmbi.cryptAmbi.mute = false;
        soundAmbi.cryptZombieAmbi.mute = false;
        soundAmbi.outsideAmbi.mute = false;
        soundAmbi.insideAmbi.mute = false;
        soundAmbi.outsideDogsAmbi.mute = false;
        soundAmbi.outsideZombieAmbi.mute = false;
        soundAmbi.indoorSFXAmbi.mute = false;
        soundAmbi.clock.mute = false;
        
        soundFX.item.mute = false;
        soundFX.bell.mute = false;
        soundFX.biteDeath.mute = false;
        soundFX.doorSlam.mute = false;
        soundFX.electric.mute = false;
        soundFX.splash.mute = false;
        soundFX.squelch.mute = false;
        soundFX.creakyDoor.mute = false;
        soundFX.bookpages.mute = false;
        soundFX.computer.mute = false;
        soundFX.phoneDial.mute = false;
        soundFX.phoneEngaged.mute = false;
    }

    public void sfxBarClick()
    {
        if (EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject.transform.name != "MuteAll")
        {
            muteAllBool = false;
        }
        muteSFXBool = false;

        soundFX.comboClick.mute = false;
        soundFX.comboSuccess.mute = false;
        soundFX.doorClick.mute = false;
        soundFX.doorLockOpen.mute = false;
        soundFX.beep.mute = false;
    }
}
