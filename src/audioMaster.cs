using UnityEngine;
using UnityEngine.SceneManagement;

public class audioMaster : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Sets the global listener volume to 80% once on start.
        AudioListener.volume = 0.8f;
    }
}
