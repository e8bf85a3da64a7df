/*
 * Shows an ad at most once per full 300-second block of real time since startup, and only when
 * saved settings allow ads. The counter is static, so every instance shares it.
 */
using UnityEngine;
using UnityEngine.Advertisements;
 
public class AdDisplay : MonoBehaviour
{
    private static int timesDisplayed = 0;

    static int displayTimeSeconds = 300;

    private void Start()
    {
        enabled = false;
        // The cast runs before the division, so this is integer division. At 650 s, 650 / 300 = 2,
        // which beats a count of 1.
        if((int) Time.realtimeSinceStartup / displayTimeSeconds > timesDisplayed && SaveGame.Instance.adsOn)
        {
            timesDisplayed = (int) Time.realtimeSinceStartup / displayTimeSeconds;
            Advertisement.Show();
        }

    }

    void Update() {}
}
