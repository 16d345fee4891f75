/*
 * Fades the title page and both audio sources while GameScene loads in the background, and holds
 * scene activation until the music is silent. loadingBool makes repeat clicks start nothing.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class loadGameTransition : MonoBehaviour
{
    public Button m_Button;
    public CanvasGroup frontPage;
    public AudioSource music;
    public AudioSource ambi;
    public TextMeshProUGUI m_Text;

    bool loadingBool;

    void Awake()
    {
        loadingBool = false;
        m_Button.onClick.AddListener(LoadButton);
    }

    public void LoadButton()
    {
       if(!loadingBool)
        {
            loadingBool = true;
            StartCoroutine(LoadScene());
        }
    }

    IEnumerator LoadScene()
    {
        yield return null;
        AsyncOperation asyncOperation = SceneManager.LoadSceneAsync("GameScene");
        asyncOperation.allowSceneActivation = false;

        for (int i = 0; i < 500; i++)
        {
            yield return new WaitForSeconds(.1f);
            frontPage.alpha -= 0.025f;
            music.volume -= 0.01f;
            ambi.volume -= 0.01f;

            // AudioSource.volume is clamped to 0..1, so the 0.01 steps bottom out at exactly 0 and
            // this test can match. From volume 1 that takes 100 steps, about 10 seconds.
            if (music.volume == 0)
            {
                asyncOperation.allowSceneActivation = true;
            }
        }
    }
}
