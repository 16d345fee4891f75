/*
 * Keeps one of two music tracks audible, picked by area: page codes starting "01" to "09", "14" or
 * "23" count as outdoor and the rest as indoor, while "END." silences both and switches on the end
 * track. outdoorBool is static and is read by soundSettings when the music slider moves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class soundMusic : MonoBehaviour
{
    public AudioSource outdoor, indoor, endMusic;
    public static bool outdoorBool;

    private void Awake()
    {
        

    }

    public void checkMusic(string page)
    {
        string pageB = page.Substring(0, 2);

        if (pageB == "01" || pageB == "02" || pageB == "03" || pageB == "04" || pageB == "05" || pageB == "06" || pageB == "07" || pageB == "08" || pageB == "09" || pageB == "14" || pageB == "23")
        {
            outdoorBool = true;
        }
        else
        {
            outdoorBool = false;
        }


        if (page == "END.")
        {
            outdoor.volume = 0;
            indoor.volume = 0;
            endMusic.enabled = true;
        }
        // A track still below the setting, as when a fade away from it has not ended, fades in.
        else if (outdoorBool && outdoor.volume < soundSettings.soundLevelMusic)
        {
            StartCoroutine(fadeOutInMusic(indoor, outdoor));
        }
        else if (!outdoorBool && indoor.volume < soundSettings.soundLevelMusic)
        {
            StartCoroutine(fadeOutInMusic(outdoor, indoor));
        }
    }


    //Fade out and In

    IEnumerator fadeOutInMusic(AudioSource fadeOut, AudioSource fadeIn)
    {
        // Ten steps of 0.1 every 0.1 seconds take one second; at a level of 0.5 the tracks have
        // swapped after five steps, and the clamp keeps the incoming one at 0.5.
        for (int i = 0; i < 10; i++)
        {           
            yield return new WaitForSeconds(.1f);
            fadeOut.volume -= 0.1f;
            fadeIn.volume += 0.1f;

            if (fadeIn.volume >= soundSettings.soundLevelMusic)
            {
                fadeIn.volume = soundSettings.soundLevelMusic;
            }

        }
    }
}
