/*
 * Loads the scene named Title whenever exit is called, e.g. by a button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class exitToMenu : MonoBehaviour
{

    public void exit()
    {
        SceneManager.LoadScene("Title");
    }

    void Update()
    {
        
    }
}
