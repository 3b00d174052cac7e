/*
 * Shows a rewarded video ad through Unity Ads and reacts to how it ended. ShowRewardedAd freezes
 * game time before showing, and HandleShowResult, passed to the ad as its callback, restores it
 * for every result. A finished view with sc_God's static GameState at 4 or above also calls
 * Double, and every result clears a pending ContinueAdInst and moves sc_God to state 3.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class sc_Ads : MonoBehaviour {
    /// <summary>
    /// Assigned in Start from the sibling sc_God; HandleShowResult relies on it being set by then.
    /// </summary>
    sc_God GM;
	void Start () {
        GM = GetComponent<sc_God>();
    }
	
    public bool ReturnAdState()
    {
        return Advertisement.IsReady("rewardedVideo");
    }
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            // Time is paused here and resumed only in HandleShowResult; if the placement is not
            // ready, nothing is shown and time keeps running.
            Time.timeScale = 0;
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void HandleShowResult(ShowResult result)
    {

        switch (result)
        {

            case ShowResult.Finished:
                {
                    Time.timeScale = 1;
                    if (sc_God.GameState >= 4)
                    {
                        GetComponent<sc_God>().Double();
                    }
                    if (GM.ContinueAdInst != null)
                    {
                        Destroy(GM.ContinueAdInst);
                        GM.ChangeGameState(3);
                    }
                    break;
                }
            case ShowResult.Skipped:
                {
                    Time.timeScale = 1;
                    if (GM.ContinueAdInst != null)
                    {
                        Destroy(GM.ContinueAdInst);
                        GM.ChangeGameState(3);
                    }
                    break;
                }
            case ShowResult.Failed:
                {
                    Time.timeScale = 1;
                    if (GM.ContinueAdInst != null)
                    {
                        Destroy(GM.ContinueAdInst);
                        GM.ChangeGameState(3);
                    }
                    break;
                }
        }
    }
}
