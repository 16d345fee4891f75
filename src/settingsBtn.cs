/*
 * Switches the settings panels so the menu and sound panels are never left active together, and
 * closing hides all three objects; openSound and closeSound leave main as it is.
 */
using UnityEngine;

public class settingsBtn : MonoBehaviour
{
    public GameObject main, menu, sound;


    public void openMenu()
    {
        main.SetActive(true);
        menu.SetActive(true);
        sound.SetActive(false);
    }

    public void closeMenu()
    {
        main.SetActive(false);
        menu.SetActive(false);
        sound.SetActive(false);
    }

    public void openSound()
    {
        menu.SetActive(false);
        sound.SetActive(true);
    }

    public void closeSound()
    {
        sound.SetActive(false);
        menu.SetActive(true);
    }


}
