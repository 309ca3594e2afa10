/*
 * Grants a 500-cash reward for a fully watched rewarded video: ShowAd starts the ad, and the
 * result callback adds the reward to the saved TotalCash and refreshes every label in cash_text.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AdManager : MonoBehaviour
{
    public GameObject[] cash_text;
    private int i_cash;

    private string zone = "rewardedVideo";

    void Awake()
    {
        i_cash = 0;
        zone = "rewardedVideo";
    }
    public void ShowAd()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandler;
        Advertisement.Show(zone, options);
    }
    private void AdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // Only a finished view pays out. For example, a saved TotalCash of 1200 becomes
                // 1700, while skipped or failed views leave it unchanged.
                i_cash = PlayerPrefs.GetInt("TotalCash") + 500;
                PlayerPrefs.SetInt("TotalCash", i_cash);
                for (int i = 0; i < cash_text.Length; i++)
                {
                    cash_text[i].GetComponent<Text>().text = i_cash.ToString();
                }

                break;

            case ShowResult.Skipped:
                break;

            case ShowResult.Failed:
                break;
        }
    }
}
