/*
 * When a ball, coinball or 2xball object enters this trigger, the component requests a rewarded
 * video, destroys the ball and sends GameOver to the GameManager object. Ads are skipped whenever
 * the "adsremoved" preference is nonzero. A static counter means only every second request made
 * while an ad is ready actually shows the video. The outcome of a shown ad is only written to the
 * log.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine; using UnityEngine.Advertisements;


public class AdvertScript : MonoBehaviour
{
    public bool retry;
    public GameObject gamemanager;

    /// <summary>
    /// Static, so the alternation is shared by every instance of this component and carries across
    /// scene loads; it only ever holds 0 or 1.
    /// </summary>
    static int requestCounter = 0;

    // Use this for initialization
    void Start()
    {
        gamemanager = GameObject.Find("GameManager");
        Advertisement.Initialize("YOUR_GAME_ID", false);
    }


    /// <summary>
    /// The ad request runs before the ball is destroyed and before GameOver is sent; SendMessage
    /// calls a method named GameOver on components of the GameManager object.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "ball" || col.gameObject.tag == "coinball" || col.gameObject.tag == "2xball")
        {

            ShowRewardedAd();
            Destroy(col.gameObject);
            gamemanager.SendMessage("GameOver");
        }

    }



    public void ShowRewardedAd()
    {
        Advertisement.Initialize("YOUR_GAME_ID", false);


        // GetInt returns 0 for a missing key, so ads are attempted by default until the preference
        // is set to something else.
        if (PlayerPrefs.GetInt("adsremoved") == 0)
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                Debug.Log(requestCounter);
                // Trace: the first ready request sees 0, raises it to 1 and shows nothing; the
                // next ready request sees 1, shows the video and resets to 0. Requests made while
                // no ad is ready leave the counter alone.
                if (requestCounter > 0)
                {
                    var options = new ShowOptions { resultCallback = HandleShowResult };
                    Advertisement.Show("rewardedVideo", options);
                    requestCounter = 0;
                }
                else if (requestCounter < 1)
                {
                    requestCounter++;
                }
            }
        }
        else
        {
            Debug.Log("Ad Canceled");
        }
    }


    /// <summary>
    /// Called by the ads library when the video closes; whatever retry holds, the result is only
    /// logged.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {

        if (retry)
        {
            switch (result)
            {
                case ShowResult.Finished:
                    Debug.Log("The ad was successfully shown.");
                    break;
                case ShowResult.Skipped:
                    Debug.Log("The ad was skipped before reaching the end.");
                    break;
                case ShowResult.Failed:
                    Debug.LogError("The ad failed to be shown.");
                    break;
            }
        }

        else
        {

            switch (result)
            {
                case ShowResult.Finished:
                    Debug.Log("The ad was successfully shown.");
                    break;
                case ShowResult.Skipped:
                    Debug.Log("The ad was skipped before reaching the end.");
                    break;
                case ShowResult.Failed:
                    Debug.LogError("The ad failed to be shown.");
                    break;
            }
        }
    }
}
