/*
 * Controls the gameplay scene's overlay. It starts muted behind an instruction panel, and press_ok
 * starts the level timer, hides the shared banner and unmutes. Pause and resume swap the panel,
 * banner, time scale and volume. Retry and menu show a loading panel, try an ad after two seconds
 * and load a scene after four.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Heyzap;

public class playUI : MonoBehaviour
{
    public GameObject pause_panel;
    public GameObject instructional_panel;
    public GameObject loading;

    private AudienceNetwork.InterstitialAd interstitialAd;
    public AudioSource click;

    // Use this for initialization
    void Start()
    {
        AudioListener.volume = 0;
        loading.SetActive(false);
        // Reuses the placement id that main_UI stores statically, so it depends on main_UI.Start
        // having run earlier in the session.
        interstitialAd = new AudienceNetwork.InterstitialAd(main_UI.InterstitialId);
        interstitialAd.Register(this.gameObject);
        interstitialAd.LoadAd();
        pause_panel.SetActive(false);
        instructional_panel.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void pause()
    {
        AudioListener.volume = 0;
        main_UI.bannerView.Show();
        pause_panel.SetActive(true);

        // A tiny non-zero scale nearly freezes play; resume sets it back to 1.
        Time.timeScale = 0.000001f;
    }

    public void resume()
    {
        main_UI.bannerView.Hide();
        pause_panel.SetActive(false);

        Time.timeScale = 1;
        AudioListener.volume = 1;
    }

    public void retry()
    {
        loading.SetActive(true);

        Invoke("showAd", 2);
        Invoke("loadCurrent", 4);

        // Time is restored at once because Invoke delays use scaled time and would barely run
        // after a pause.
        Time.timeScale = 1;
    }

    void loadCurrent()
    {
        SceneManager.LoadScene("game_play");
    }

    public void menu()
    {
        loading.SetActive(true);
        Invoke("showAd", 2);
        Invoke("loadNext", 4);
        Time.timeScale = 1;
    }

    void loadNext()
    {
        SceneManager.LoadScene("main_menu");
    }

    void showAd()
    {
        // Tries three networks in turn: Heyzap if an ad is available, otherwise Unity Ads if
        // ready, otherwise the Audience Network interstitial.
        if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            Heyzap.HZInterstitialAd.Show();
        }
        else
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show("video");
            }
            else
            {
                interstitialAd.Show();
            }
        }
    }


    public void click_sound()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            click.Play();
        }
    }

    public void press_ok()
    {
        instructional_panel.SetActive(false);
        n_level_handeling.level_handeling.is_time = true;

        main_UI.bannerView.Hide();

        AudioListener.volume = 1;
    }
}
