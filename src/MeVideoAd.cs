/*
 * Shows a "video" ad when "goon" is pressed and tells meHand to run MeContinued whether the ad
 * finishes, is skipped or fails. The ads service is initialized in test mode where it is
 * supported.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MeVideoAd : MonoBehaviour
{
    string gameId = "YOUR_GAME_ID";
    public Transform meHand;

    void Start ()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(gameId, true);
        }
    }

    public void Pressed(string id)
    {
        if (id.Equals("goon"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult};
            Advertisement.Show ("video", options);
        }
    }

    void HandleShowResult (ShowResult result)
    {
        if (result == ShowResult.Finished) {
            meHand.SendMessage ("MeContinued");
        } else if (result == ShowResult.Skipped) {
            meHand.SendMessage ("MeContinued");
        } else if (result == ShowResult.Failed) {
            meHand.SendMessage ("MeContinued");
        }
    }
}
