/*
 * Drives the title screen. On start it loads saved data and reveals the load-game panel when the
 * "Save" preference equals 1. Its button handlers show or hide the about, credits and sound
 * panels. Both start paths show anticlick and hand over to loadGameTransition.LoadButton, and a
 * new game first calls saveLoadGame.newGame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitlePage : MonoBehaviour
{
    public GameObject muteWindow;
    public GameObject anticlick;
    public GameObject about, credits, loadGamePanel, newGamePanel;

    private loadGameTransition loadGameTransition;
  


    public AudioSource click;
    public AudioClip clickClip;

    private void Awake()
    {
        anticlick.SetActive(false);        
        saveLoadGame.loadGame();
        Debug.Log(PlayerPrefs.GetInt("Save"));

        // Looked up once here, so newGame and loadGame rely on Awake having run first.
        loadGameTransition = FindObjectOfType<loadGameTransition>();

        if(PlayerPrefs.GetInt("Save") == 1)
        {
            loadGamePanel.SetActive(true);
        }
    }
    public void newGame()
    {
        anticlick.SetActive(true);

        saveLoadGame.newGame();
        loadGameTransition.LoadButton();

    }

    public void loadGame()
    {
        anticlick.SetActive(true);
        
        loadGameTransition.LoadButton();

    }

    public void creditsBtn()
    {
        credits.SetActive(true);
        click.PlayOneShot(clickClip);
    }

    public void aboutBtn()
    {
        about.SetActive(true);
        click.PlayOneShot(clickClip);
    }

    public void backBtn()
    {
        about.SetActive(false);
        credits.SetActive(false);
    }

    

    public void soundOpen()
    {
        muteWindow.SetActive(true);
    }
    public void soundClose()
    {
        muteWindow.SetActive(false);
    }
}
