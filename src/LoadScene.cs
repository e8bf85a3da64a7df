using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    public string sceneName = "Home";

    // Start is called before the first frame update
    void Start()
    {
        this.enabled = false;
    }

    public void Load() {
        // Unfreezes time before leaving a fight, since a paused time scale would otherwise carry
        // into the next scene.
        if (GameControl.Instance != null)
        {
            GameControl.Instance.tc.UnfreezeTime();
        }
        SceneManager.LoadScene(sceneName);
    }
}
