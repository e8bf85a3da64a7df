using UnityEngine;

public class ResumeButton : MonoBehaviour
{
    public GameObject pauseMenu;
    // Start is called before the first frame update
    void Start()
    {
        this.enabled = false;
    }

    public void Resume() {
        GameControl.Instance.ResumeGame();
        // Resumes the game first, then removes the pause menu.
        Destroy(pauseMenu);
    }


}
