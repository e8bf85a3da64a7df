using UnityEngine;

public class OpenURL : MonoBehaviour
{
    public string url = "https://studio.example/game";

    // Start is called before the first frame update
    void Start()
    {
        // Disabled because it only acts when Open is called.
        this.enabled = false;
    }

    public void Open() {
        Application.OpenURL(url);
    }

}
