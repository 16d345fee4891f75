/*
 * Toggles the window mode from a UI call and saves the result through saveLoadGame.saveGame. While
 * saveLoadGame.fullscreenOn is true the call clears it and fills the display's native resolution
 * as a full-screen window; otherwise it sets the flag and shrinks to a fixed windowed size.
 */
using UnityEngine;

public class fullscreen : MonoBehaviour
{
    public void goFullscreen()
    {
        Debug.Log(Application.platform);

        if (saveLoadGame.fullscreenOn == true)
        {
            saveLoadGame.fullscreenOn = false;
            Screen.fullScreen = !Screen.fullScreen;
            Screen.fullScreen = true;
            Screen.SetResolution(Display.main.systemWidth, Display.main.systemHeight, true, 30);
            Screen.fullScreenMode = FullScreenMode.FullScreenWindow;
        }
        else
        {
            saveLoadGame.fullscreenOn = true;
            // Only WebGL (640×480) and Windows players (1024×576) change size; elsewhere just the
            // flag flips before saving.
            if (Application.platform == RuntimePlatform.WebGLPlayer)
            {
                Screen.fullScreen = true;
                Screen.SetResolution(640, 480, true);
                Screen.fullScreenMode = FullScreenMode.Windowed;
            }

            if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                Screen.fullScreen = true;
                Screen.SetResolution(1024, 576, true);
                Screen.fullScreenMode = FullScreenMode.Windowed;
            }
        }
        
        saveLoadGame.saveGame();
    }
}
