/*
 * Opens the URL currently in Field: WebGL builds call an external openWindow function through
 * DllImport, and every other platform uses Application.OpenURL.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

public class link : MonoBehaviour
{
    public InputField Field;

    [DllImport("__Internal", EntryPoint = "openWindow")]
    private static extern void openWindow(string url);

    public void OpenLinkJSPlugin()
    {
        if (Application.platform == RuntimePlatform.WebGLPlayer)
        {
            openWindow(Field.text);
        }
        else
        {
            Application.OpenURL(Field.text);
        }
    }
}
