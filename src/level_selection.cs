using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

/// <summary>
/// Level picker. It enables a button for each level up to the one after HighestLevel, then starts
/// the ad and the scene load.
/// </summary>
public class level_selection : MonoBehaviour
{
    public GameObject[] level_btn;
    public GameObject[] btns;
    public GameObject loading;

    private int hl;

    AudienceNetwork.InterstitialAd interstitialAd;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(ini_add());
        set_btn();
    }
    IEnumerator ini_add()
    {
        yield return new WaitForSeconds(.5f);

        //Facebook Interstitial
        interstitialAd = new AudienceNetwork.InterstitialAd(main_UI.InterstitialId);
        // Make sure to set the listener. The listener's methods are invoked when ad is loaded and for other events as well.
        interstitialAd.Register(this.gameObject);

        // Initiate the request to load the ad.
        interstitialAd.LoadAd();
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void set_btn()
    {
        for (int i = 0; i < level_btn.Length; i++)
        {
            level_btn[i].GetComponent<Button>().interactable = false;
        }
        for (int i = 0; i < btns.Length; i++)
        {
            btns[i].GetComponent<Button>().interactable = false;
            btns[i].SetActive(true);
        }

        hl = PlayerPrefs.GetInt("HighestLevel");
        // HighestLevel is the highest completed level (0 on a first run), so levels 1 to
        // HighestLevel + 1 open, and never past the last button.
        for (int i = 0; i <= hl && i < level_btn.Length; i++)
        {
            level_btn[i].GetComponent<Button>().interactable = true;
            btns[i].SetActive(false);
        }
        for (int i = hl + 1; i < level_btn.Length; i++)
        {
            level_btn[i].SetActive(false);
        }
    }
    /// <summary>
    /// Both branches store the same value. The level number is 1-based, matching how
    /// level_handeling reads it.
    /// </summary>
    public void level_select(int level_no)
    {
        if (level_no == 1)
        {
            PlayerPrefs.SetInt("SelectLevel", level_no);
            loading.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt("SelectLevel", level_no);
            loading.SetActive(true);
        }
        StartCoroutine(show_add());
        StartCoroutine(loadNext());
    }

    /// <summary>
    /// If no Unity Ads video is ready, this relies on the Audience Network ad created 0.5 seconds
    /// after Start.
    /// </summary>
    IEnumerator show_add()
    {
        yield return new WaitForSeconds(2f);
        if(Advertisement.IsReady())
        {
            Advertisement.Show("video");
        }
        else
        {
            interstitialAd.Show();

        }
    }
    /// <summary>
    /// Loads the game 4 seconds after selection, 2 seconds after the ad attempt, whatever the ad is
    /// doing.
    /// </summary>
    IEnumerator loadNext()
    {
        yield return new WaitForSeconds(4f);
        SceneManager.LoadScene("game_play");
    }

}
