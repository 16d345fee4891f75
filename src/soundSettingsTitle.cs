/*
 * Title-screen counterpart of soundSettings that reads and writes the same static levels and mute
 * flags. It applies them only to the title music and ambience and the click and hover sounds.
 * Awake sets every level to 0.5 while soundSettings.gameLoaded is false, then copies the levels
 * into the bars and applies them. Mute-all and the bar-click handlers follow the same rules as in
 * the game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class soundSettingsTitle : MonoBehaviour
{
    public AudioSource click, hover;
    public AudioSource musicTitle, ambiTitle;
    public GameObject muteAllBtn;
    public Scrollbar soundBarMusic, soundBarAmbi, soundBarSFX;

    private soundMusic soundMusic;
    private soundAmbi soundAmbi;
    private soundFX soundFX;
    private void Awake()
    {
        soundMusic = FindObjectOfType<soundMusic>();
        soundAmbi = FindObjectOfType<soundAmbi>();
        soundFX = FindObjectOfType<soundFX>();

        //Set at 50% for 1st run
        if(!soundSettings.gameLoaded)
        {
            soundSettings.soundLevelMusic = 0.5f;
            soundSettings.soundLevelAmbi = 0.5f;
            soundSettings.soundLevelSFX = 0.5f;

            updateSound();
        }
        else
        {
            updateSound();
        }
        

        // Local function shared by both branches; it writes the bars first because each scroll
        // handler reads its level back from its bar.
        void updateSound()
        {
            soundBarMusic.value = soundSettings.soundLevelMusic;
            soundBarAmbi.value = soundSettings.soundLevelAmbi;
            soundBarSFX.value = soundSettings.soundLevelSFX;

            musicScroll();
            ambiScroll();
            sfxScroll();
        }
        
    }
    public void muteAll()
    {
        muteAllBtn.SetActive(false);
        muteAllBtn.SetActive(true);

        if (!soundSettings.muteAllBool)
        {
            soundSettings.muteAllBool = true;
            soundSettings.muteMusicBool = true;
            soundSettings.muteAmbiBool = true;
            soundSettings.muteSFXBool = true;

            // The saved bar values live in soundSettings, so levels muted here come back when
            // mute-all is switched off in the game scene, and the other way round.
            soundSettings.soundLevelMusicSaved = soundBarMusic.value;
            soundSettings.soundLevelAmbiSaved = soundBarAmbi.value;
            soundSettings.soundLevelSFXSaved = soundBarSFX.value;

            soundBarMusic.value = 0;
            soundBarAmbi.value = 0;
            soundBarSFX.value = 0;
        }
        else
        {
            soundSettings.muteAllBool = false;
            soundSettings.muteMusicBool = false;
            soundSettings.muteAmbiBool = false;
            soundSettings.muteSFXBool = false;



            soundBarMusic.value = soundSettings.soundLevelMusicSaved;
            soundBarAmbi.value = soundSettings.soundLevelAmbiSaved;
            soundBarSFX.value = soundSettings.soundLevelSFXSaved;




        }
    }
    public void musicScroll()
    {
        soundSettings.soundLevelMusic = soundBarMusic.value;

        // Only the title track follows this level here; the game's tracks get it when
        // soundSettings applies the stored level in its Awake.
        musicTitle.volume = soundSettings.soundLevelMusic;
        


    }

    public void ambiScroll()
    {
        soundSettings.soundLevelAmbi = soundBarAmbi.value;

        ambiTitle.volume = soundSettings.soundLevelAmbi;
    }

    public void sfxScroll()
    {
        soundSettings.soundLevelSFX = soundBarSFX.value;

        

        //Click & Hover
        click.volume = soundSettings.soundLevelSFX;
        hover.volume = soundSettings.soundLevelSFX;
    }

    public void musicBarClick()
    {
        // A bar change ends mute-all unless the object named "MuteAll" is selected.
        if (EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject.transform.name != "MuteAll")
        {
            soundSettings.muteAllBool = false;
        }
        soundSettings.muteMusicBool = false;

        musicTitle.mute = false;       
    }

    public void ambiBarClick()
    {
        if (EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject.transform.name != "MuteAll")
        {
            soundSettings.muteAllBool = false;
        }
        soundSettings.muteAmbiBool = false;

        ambiTitle.mute = false;
    }

    public void sfxBarClick()
    {
        if (EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject.transform.name != "MuteAll")
        {
            soundSettings.muteAllBool = false;
        }
        // Only the flags change here; click and hover keep their current mute setting.
        soundSettings.muteSFXBool = false;
    }

    

}
