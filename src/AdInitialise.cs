/*
 * Initialises the advertisement service at startup with the serialized Android game id, skipping
 * the call when ads are unsupported or already initialised.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdInitialise : MonoBehaviour
{
    [SerializeField]
    bool testMode;

    [SerializeField]
    string androidGameId = "YOUR_ANDROID_GAME_ID";

    [SerializeField]
    string iosGameId = "YOUR_IOS_GAME_ID";

    private void Start()
    {
        string gameId = androidGameId;

        if (Advertisement.isSupported && !Advertisement.isInitialized)
        {            
            Advertisement.Initialize(gameId, testMode);
        }
    }
}
