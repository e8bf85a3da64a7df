using UnityEngine;

public class ToggleTutorial : MonoBehaviour {

    
    // Use this for initialization
	void Start () {
        // Disabling stops the empty Update from running each frame; Toggle still works because it
        // is called directly.
        enabled = false;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Toggle(bool tutorialOn) {
        SaveGame.Instance.tutorial = tutorialOn;
        SaveGame.Instance.SaveExt();
    }
}
