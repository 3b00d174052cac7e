/*
 * Initializes Unity Ads in Awake with the serialized Android game ID and test flag, skipping
 * platforms without ad support or an already initialized service.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class sc_AdsInitialize : MonoBehaviour {

    [SerializeField]
    private bool testMode = false;
    [SerializeField]
    private string androidGameId = "YOUR_ANDROID_GAME_ID";
    [SerializeField]
    private string iosGameId = "YOUR_IOS_GAME_ID";

    // Initialize the Ads service:
    void Awake()
    {
        string gameId = androidGameId;

        if (Advertisement.isSupported && !Advertisement.isInitialized)
        {
            Advertisement.Initialize(gameId, testMode);
        }
    }
}
