/*
 * Runs the end-of-level screen. It shows the banner, preloads an interstitial, and either asks for
 * a rating first or goes straight to showing win or fail. On a win it adds the level's score to
 * TotalCash and raises HighestLevel. The next, retry and menu buttons show a loading screen, try
 * an ad after two seconds and load a scene after four.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class level_end : MonoBehaviour
{
    public GameObject level_complete;
    public GameObject level_fail;
    public GameObject score_text;
    public GameObject total_cash;
    public GameObject rate_us;
    public GameObject loading;

    AudienceNetwork.InterstitialAd interstitialAd;

    public AudioSource click;
    private int sl, sm, hl, hm;
    private int i_total;
    // Use this for initialization
    void Start()
    {
        main_UI.bannerView.Show();
        main_UI.bannerView.SetPosition(GoogleMobileAds.Api.AdPosition.Bottom);

        interstitialAd = new AudienceNetwork.InterstitialAd(main_UI.InterstitialId);
        // Make sure to set the listener. The listener's methods are invoked when ad is loaded and for other events as well.
        interstitialAd.Register(this.gameObject);

        // Initiate the request to load the ad.
        interstitialAd.LoadAd();

        total_cash.GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCash").ToString();
        // RateUsGame stays 0 until quit_rateUsFunc sets it, so the rating panel appears on each
        // visit until then; later and quit_rateUsFunc both go on to level_comp.
        if (PlayerPrefs.GetInt("RateUsGame") == 0)
        {
            level_complete.SetActive(false);
            level_fail.SetActive(false);
            rate_us.SetActive(true);
        }
        else
        {
            level_comp();
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
    void level_comp()
    {
        // Reads the static result and score that level_handeling set during play.
        if (n_level_handeling.level_handeling.is_complete)
        {
            level_complete.SetActive(true);
            level_fail.SetActive(false);
            unlock();
            score_text.GetComponent<Text>().text = "Score : " + n_level_handeling.level_handeling.i_score.ToString();
            // With 2000 saved and a score of 500, the total becomes 2500, which is both shown and
            // saved.
            i_total = PlayerPrefs.GetInt("TotalCash") + n_level_handeling.level_handeling.i_score;
            total_cash.GetComponent<Text>().text = i_total.ToString();
            PlayerPrefs.SetInt("TotalCash", i_total);
        }
        else
        {
            level_complete.SetActive(false);
            level_fail.SetActive(true);
        }
    }
    public void later()
    {
        level_comp();
        rate_us.SetActive(false);
    }
    public void quit_rateUsFunc()
    {
        PlayerPrefs.SetInt("RateUsGame", 1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
        level_comp();
        rate_us.SetActive(false);
    }
    public void next()
    {
        loading.SetActive(true);
        Invoke("showAd", 2f);
        Invoke("loadMenu", 4f);
        // Sets main_UI.isFromNext before the menu loads four seconds later.
        main_UI.isFromNext = true;
    }

    public void retry()
    {
        main_UI.bannerView.SetPosition(GoogleMobileAds.Api.AdPosition.Top);
        loading.SetActive(true);
        Invoke("showAd", 2f);
        Invoke("loadRetry", 4f);
    }
    void loadRetry()
    {
        SceneManager.LoadScene("game_play");
    }
    public void menu()
    {
        main_UI.bannerView.SetPosition(GoogleMobileAds.Api.AdPosition.Top);
        loading.SetActive(true);
        Invoke("showAd", 2f);
        Invoke("loadMenu", 4f);

    }
    void showAd()
    {
        // Tries sources in order: the Heyzap interstitial if it is available, then a Unity Ads
        // video if one is ready, and otherwise the interstitial requested in Start.
        if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            Heyzap.HZInterstitialAd.Show();
        }
        else if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            UnityEngine.Advertisements.Advertisement.Show("video");
        }
        else
        {
            interstitialAd.Show();
        }
    }
    void loadMenu()
    {
        SceneManager.LoadScene("main_menu");
    }

    public void click_sound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            click.Play();
        }
    }

    public void unlock()
    {
        sl = PlayerPrefs.GetInt("SelectLevel");
        hl = PlayerPrefs.GetInt("HighestLevel");

        // HighestLevel only rises: with HighestLevel at 2, finishing level 3 sets it to 3, while
        // replaying level 2 leaves it at 2.
        if (sl >= hl + 1)
        {
            PlayerPrefs.SetInt("HighestLevel", sl);
        }
    }
}
