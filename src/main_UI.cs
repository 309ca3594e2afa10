/*
 * Runs the main menu scene. On start it sets up several ad networks, loads a shared banner and an
 * interstitial, and shows the saved cash total. It then either plays a short loading screen before
 * the main menu or, when isFromNext is set, goes straight to level selection. The other public
 * methods are button handlers that switch panels, open store pages, toggle music and the saved
 * sound setting, run the quit and rate flow, and set the driving control scheme. bannerView and
 * InterstitialId are static so that playUI in the gameplay scene can reuse them.
 */
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine;
using GoogleMobileAds.Api;

public class main_UI : MonoBehaviour
{
    #region Members     

    static public string InterstitialId;
    static public string BannerId = null;

    /// <summary>
    /// Static, so one banner carries across scene loads; Start creates it only while it is still
    /// null, and playUI shows and hides it.
    /// </summary>
    public static BannerView bannerView;
    private AudienceNetwork.InterstitialAd interstitialAd;
    public AudioSource click;

    public GameObject loading_panel;
    public GameObject main_menu_panel;
    public GameObject exit_panel;

    public GameObject sound_on;
    public GameObject soundOff;
    public GameObject car_selection_pannel;
    public GameObject vehicle_sel_cash;
    public GameObject level_selection;

    public GameObject setting_panel;
    public GameObject quit_exit;
    public GameObject quit_rateUs;

    int i_cash;

    /// <summary>
    /// When true, Start skips the loading screen and opens level selection, then clears the flag so
    /// a later start shows the main menu again.
    /// </summary>
    public static bool isFromNext = false;

    int hm;

    #endregion


    void Start()
    {
        //Initialize the Google Mobile Ads SDK.

        string appId = "YOUR_ADMOB_APP_ID";
        BannerId = "YOUR_ADMOB_BANNER_ID";
        MobileAds.Initialize(appId);

        InterstitialId = "YOUR_AUDIENCE_NETWORK_PLACEMENT_ID";

        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 1);
        //Preloading the interstitial ad
        Heyzap.HZInterstitialAd.Fetch();

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

        if (bannerView == null)
        {
            bannerView = new BannerView(BannerId, AdSize.SmartBanner, AdPosition.Top);
        }

        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);

        interstitialAd = new AudienceNetwork.InterstitialAd(InterstitialId);
        interstitialAd.Register(this.gameObject);
        interstitialAd.LoadAd();

        i_cash = PlayerPrefs.GetInt("TotalCash");
        vehicle_sel_cash.GetComponent<Text>().text = i_cash.ToString();

        PlayerPrefs.SetInt("ControlSelect", 1);

        // is_music is static, so this branch runs only on the first menu start of a run.
        if (!is_music)
        {
            is_music = true;

            PlayerPrefs.SetInt("ControlSelect", 1);
        }

        // Restores normal time, because playUI pauses by slowing timeScale almost to zero.
        Time.timeScale = 1;

        car_selection_pannel.SetActive(false);
        main_menu_panel.SetActive(false);
        loading_panel.SetActive(false);

        if (!isFromNext)
        {
            loading_panel.SetActive(true);

            StartCoroutine(show_main_menu());

            showAd();
        }
        else
        {
            isFromNext = false;
            level_selection.SetActive(true);

            // set_btn is called after the level selection panel has been switched on.
            GameObject.Find("GameObject").GetComponent<level_selection>().set_btn();

            bannerView.SetPosition(AdPosition.Top);
        }
    }

    void Update()
    {
    }

    public static bool is_music = false;
    int hmode;

    public void change_control()
    {
    }
   
    void showAd()
    {
    }

    /// <summary>
    /// Shows the loading panel for one second of scaled time, then swaps in the main menu.
    /// </summary>
    IEnumerator show_main_menu()
    {
        yield return new WaitForSeconds(1);
        main_menu_panel.SetActive(true);
        loading_panel.SetActive(false);
    }

    public void play()
    {
        click_sound();

        main_menu_panel.SetActive(false);
        car_selection_pannel.SetActive(true);
    }

    public void rate_us()
    {
        click_sound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.busdriver");

    }

    public void more_game()
    {
        
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
      
    }

    public void exit()
    {
        main_menu_panel.SetActive(false);
        exit_panel.SetActive(true);
        click_sound();

        // RateUsGame stays 0 until quit_rateUsFunc stores 1, so the rate prompt appears on each
        // exit until the player chooses to rate; later skips it only this time.
        if (PlayerPrefs.GetInt("RateUsGame") == 0)
        {
            quit_exit.SetActive(false);
            quit_rateUs.SetActive(true);
        }
        else
        {
            quit_exit.SetActive(true);
            quit_rateUs.SetActive(false);
        }
    }

    public void later()
    {
        quit_exit.SetActive(true);
        quit_rateUs.SetActive(false);
    }
    public void quit_rateUsFunc()
    {
        PlayerPrefs.SetInt("RateUsGame", 1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.busdriver");
        quit_exit.SetActive(true);
        quit_rateUs.SetActive(false);

    }

    /// <summary>
    /// Named for the on button it answers: pressing it mutes the music, shows the off button and
    /// saves Sound as 0, which silences click_sound.
    /// </summary>
    public void sound_on_func()
    {
        GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 0;
        soundOff.SetActive(true);
        sound_on.SetActive(false);
        PlayerPrefs.SetInt("Sound", 0);
    }

    public void sound_off_func()
    {
        GameObject.Find("bg_music").GetComponent<AudioSource>().volume = 1;
        soundOff.SetActive(false);
        sound_on.SetActive(true);
        PlayerPrefs.SetInt("Sound", 1);
    }

    public void yes()
    {
        Application.Quit();
        click_sound();
    }

    public void no()
    {
        main_menu_panel.SetActive(true);
        exit_panel.SetActive(false);
        click_sound();
    }

    public void back_from_modeSelection()
    {
        click_sound();
        main_menu_panel.SetActive(true);
        car_selection_pannel.SetActive(false);
    }


    public void goToShop()
    {
        main_menu_panel.SetActive(false);
        GameObject.Find("GunSelection").GetComponent<Canvas>().enabled = true;
    }

    public void back_from_Shop()
    {
        print("AA");
        main_menu_panel.SetActive(true);
        GameObject.Find("GunSelection").GetComponent<Canvas>().enabled = false;
    }

    public void back_from_level_selection()
    {
        print("AA");
        car_selection_pannel.SetActive(true);
        level_selection.SetActive(false);
    }

    public void GDPR_no()
    {
        loading_panel.SetActive(true);

        StartCoroutine(show_main_menu());

        showAd();

        // Stores 1 under ShowGDPR after starting the same loading sequence that Start uses.
        PlayerPrefs.SetInt("ShowGDPR", 1);
    }

    public void privacy_policy()
    {
        print("AA");
        Application.OpenURL("https://studio.example/");
    }

    public void privacy_policy2()
    {
        PlayerPrefs.SetInt("ShowGDPR", 1);
    }

    public void click_sound()
    {
        // GetInt gives 0 for a missing key, so clicks stay silent until sound_off_func stores 1.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            click.Play();
        }
       

    }
    public void show_setting()
    {
        setting_panel.SetActive(true);
    }

    public void contrel_set(int control)
    {
        setting_panel.SetActive(false);
        // Values 1, 2 and 3 choose touch, steering wheel and gyro; any other value only closes the
        // settings panel.
        if (control == 1)
        {
            RCC.SetMobileController(RCC_Settings.MobileController.TouchScreen);
        }
        else if (control == 2)
        {
            RCC.SetMobileController(RCC_Settings.MobileController.SteeringWheel);
        }
        else if (control == 3)
        {
            RCC.SetMobileController(RCC_Settings.MobileController.Gyro);
        }
    }
}
