using UnityEngine;

public class TutorialObject : MonoBehaviour {

    // Use this for initialization
	void Start () {
        enabled = false;
        // Checked once at start, so toggling later leaves existing hints in place.
        if (!SaveGame.Instance.tutorial) {
            Destroy(gameObject);
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
