/*
 * Drives the vehicle picker in the menu. next_gun and back_gun step a shared index through the
 * guns array, show only that entry, save it as SelectTaxi and toggle the price bar, buy button and
 * select button. Entries 1 to 5 each have a price and an UnlockTaxi key numbered one above the
 * index, read from PlayerPrefs, while entry 0 needs no purchase. buy_Gun checks TotalCash against
 * the price and, through purchase_gun, deducts it and refreshes the cash labels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gun_selection : MonoBehaviour
{
    public GameObject[] guns;
    public GameObject[] total_cash;
    public GameObject next_btn;
    public GameObject back_btn;
    public GameObject loading;
    public GameObject select;
    public GameObject level_section;
    public GameObject car_selection_pannel;
    public AudioSource click;

    public GameObject cashBar;
    public GameObject cashBarText;
    public GameObject buyBtn;

    public GameObject not_enough_cash;

    private int coin_value;

    /// <summary>
    /// Static, so its value is shared by all instances and outlives the scene; Start resets it to 0
    /// each time the picker opens.
    /// </summary>
    public static int gun_counter = 0;

    void Start()
    {
        not_enough_cash.SetActive(false);
        for (int i = 0; i < total_cash.Length; i++)
        {
            // Every label in total_cash shows the saved cash total, and an unset key reads as 0.
            total_cash[i].GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCash").ToString();
        }
        coin_value = 0;
        gun_counter = 0;
        // Only the entry at gun_counter stays active, so the picker always opens on the first
        // vehicle, with back disabled because there is nothing before index 0.
        for (int g = 0; g < guns.Length; g++)
        {
            guns[g].SetActive(false);
        }
        guns[gun_counter].SetActive(true);
        back_btn.GetComponent<Button>().interactable = false;


        cashBar.SetActive(false);
        buyBtn.SetActive(false);

        Invoke("Adini", 1f);
        // Resets the saved choice to match the vehicle now on screen.
        PlayerPrefs.SetInt("SelectTaxi", 0);
    }
    void Adini()
    {
    }

    void Update()
    {

    }

    public void next_gun()
    {
        click_sound();
        // The counter stops at the last index, so with six guns a call at index 5 leaves it at 5.
        if (gun_counter < guns.Length - 1)
        {
            gun_counter++;
        }
        for (int i = 0; i < guns.Length; i++)
        {
            guns[i].SetActive(false);
        }
        guns[gun_counter].SetActive(true);
        // The shown index is saved whether or not that vehicle has been bought yet.
        PlayerPrefs.SetInt("SelectTaxi", gun_counter);
        // Each index from 1 to 5 maps to a price and an unlock key one above it: index 1 uses
        // UnlockTaxi2 at 3000, 2 uses UnlockTaxi3 at 6000, 3 uses UnlockTaxi4 at 5000, 4 uses
        // UnlockTaxi5 at 7000, and 5 uses UnlockTaxi6 at 10000. A key of 0 means locked, so the
        // price bar and buy button show and select hides; otherwise the reverse applies.
        if (gun_counter == 1)
        {
            if (PlayerPrefs.GetInt("UnlockTaxi2") == 0)
            {
                // coin_value here only feeds the price label; buy_Gun sets it again from the same
                // table before comparing it with the cash.
                coin_value = 3000;
                cashBar.SetActive(true);
                select.SetActive(false);
                cashBarText.GetComponent<Text>().text = coin_value.ToString();
                buyBtn.SetActive(true);
            }
            else
            {
                cashBar.SetActive(false);
                buyBtn.SetActive(false);
                select.SetActive(true);
            }
        }
        else if (gun_counter == 2)
        {
            if (PlayerPrefs.GetInt("UnlockTaxi3") == 0)
            {
                coin_value = 6000;
                cashBar.SetActive(true);
                cashBarText.GetComponent<Text>().text = coin_value.ToString();
                buyBtn.SetActive(true);
                select.SetActive(false);
            }
            else
            {
                cashBar.SetActive(false);
                buyBtn.SetActive(false);
                select.SetActive(true);
            }
        }
        else if (gun_counter == 3)
        {
            if (PlayerPrefs.GetInt("UnlockTaxi4") == 0)
            {
                coin_value = 5000;
                cashBar.SetActive(true);
                cashBarText.GetComponent<Text>().text = coin_value.ToString();
                buyBtn.SetActive(true);
                select.SetActive(false);
            }
            else
            {
                cashBar.SetActive(false);
                buyBtn.SetActive(false);
                select.SetActive(true);
            }
        }
        else if (gun_counter == 4)
        {
            if (PlayerPrefs.GetInt("UnlockTaxi5") == 0)
            {
                coin_value = 7000;
                cashBar.SetActive(true);
                cashBarText.GetComponent<Text>().text = coin_value.ToString();
                buyBtn.SetActive(true);
                select.SetActive(false);
            }
            else
            {
                cashBar.SetActive(false);
                buyBtn.SetActive(false);
                select.SetActive(true);
            }
        }
        else if (gun_counter == 5)
        {
            if (PlayerPrefs.GetInt("UnlockTaxi6") == 0)
            {
                coin_value = 10000;
                cashBar.SetActive(true);
                cashBarText.GetComponent<Text>().text = coin_value.ToString();
                buyBtn.SetActive(true);
                select.SetActive(false);
            }
            else
            {
                cashBar.SetActive(false);
                buyBtn.SetActive(false);
                select.SetActive(true);
            }
        }
            // Reaching the last index disables next; with six guns, stepping from 4 to 5 disables
            // it.
            if (gun_counter == guns.Length - 1)
        {
            next_btn.GetComponent<Button>().interactable = false;
        }
        // Index 1 can only be reached from index 0, the one place where back is disabled, so it is
        // re-enabled here.
        if (gun_counter == 1)
        {
            back_btn.GetComponent<Button>().interactable = true;
        }
    }
    /// <summary>
    /// Steps one entry down, never below 0, and applies the same price table as next_gun, plus a
    /// case for index 0, which is always free.
    /// </summary>
    public void back_gun()
    {
        click_sound();
        if (gun_counter >= 1)
        {
            gun_counter--;
        }
        for (int i = 0; i < guns.Length; i++)
        {
            guns[i].SetActive(false);
        }
        guns[gun_counter].SetActive(true);
        PlayerPrefs.SetInt("SelectTaxi", gun_counter);
        // Index 0 has no unlock key, so its select button always shows.
        if (gun_counter == 0)
        {
            cashBar.SetActive(false);
            buyBtn.SetActive(false);
            select.SetActive(true);
        }
        else if (gun_counter == 1)
        {
            if (PlayerPrefs.GetInt("UnlockTaxi2") == 0)
            {
                coin_value = 3000;
                cashBar.SetActive(true);
                cashBarText.GetComponent<Text>().text = coin_value.ToString();
                buyBtn.SetActive(true);
                select.SetActive(false);
            }
            else
            {
                cashBar.SetActive(false);
                buyBtn.SetActive(false);
                select.SetActive(true);
            }
        }
        else if (gun_counter == 2)
        {
            if (PlayerPrefs.GetInt("UnlockTaxi3") == 0)
            {
                coin_value = 6000;
                cashBar.SetActive(true);
                cashBarText.GetComponent<Text>().text = coin_value.ToString();
                buyBtn.SetActive(true);
                select.SetActive(false);
            }
            else
            {
                cashBar.SetActive(false);
                buyBtn.SetActive(false);
                select.SetActive(true);
            }
        }
        else if (gun_counter == 3)
        {
            if (PlayerPrefs.GetInt("UnlockTaxi4") == 0)
            {
                coin_value = 5000;
                cashBar.SetActive(true);
                cashBarText.GetComponent<Text>().text = coin_value.ToString();
                buyBtn.SetActive(true);
                select.SetActive(false);
            }
            else
            {
                cashBar.SetActive(false);
                buyBtn.SetActive(false);
                select.SetActive(true);
            }
        }
        else if (gun_counter == 4)
        {
            if (PlayerPrefs.GetInt("UnlockTaxi5") == 0)
            {
                coin_value = 7000;
                cashBar.SetActive(true);
                cashBarText.GetComponent<Text>().text = coin_value.ToString();
                buyBtn.SetActive(true);
                select.SetActive(false);
            }
            else
            {
                cashBar.SetActive(false);
                buyBtn.SetActive(false);
                select.SetActive(true);
            }
        }
        else if (gun_counter == 5)
        {
            if (PlayerPrefs.GetInt("UnlockTaxi6") == 0)
            {
                coin_value = 10000;
                cashBar.SetActive(true);
                cashBarText.GetComponent<Text>().text = coin_value.ToString();
                buyBtn.SetActive(true);
                select.SetActive(false);
            }
            else
            {
                cashBar.SetActive(false);
                buyBtn.SetActive(false);
                select.SetActive(true);
            }
        }

        // Leaving the last index re-enables next; with six guns, stepping back from 5 to 4 lands
        // on Length - 2.
        if (gun_counter == guns.Length - 2)
        {
            next_btn.GetComponent<Button>().interactable = true;
        }
        // At index 0 there is nowhere further back, so back is disabled.
        if (gun_counter == 0)
        {
            back_btn.GetComponent<Button>().interactable = false;
        }

    }

    /// <summary>
    /// Buys the vehicle at gun_counter only while its unlock key is still 0. For an owned vehicle
    /// or index 0 no branch matches, and nothing but the click sound happens.
    /// </summary>
    public void buy_Gun()
    {
        click_sound();
        if (gun_counter == 1 && PlayerPrefs.GetInt("UnlockTaxi2") == 0)
        {
            coin_value = 3000;
            // The price must not exceed the saved TotalCash. With 3500 saved, index 1 at 3000 is
            // bought and leaves 500, while with 2900 saved the not_enough_cash image shows
            // instead.
            if (coin_value <= PlayerPrefs.GetInt("TotalCash"))
            {
                purchase_gun(coin_value);
                // Once this is set to 1, next_gun and back_gun show this vehicle with select
                // instead of the price bar.
                PlayerPrefs.SetInt("UnlockTaxi2", 1);
                select.SetActive(true);
            }
            else
            {
                not_enough_cash.SetActive(true);
                // RemoveCashImage hides the warning again after two seconds.
                Invoke("RemoveCashImage", 2f);
            }
        }
        else if (gun_counter == 2 && PlayerPrefs.GetInt("UnlockTaxi3") == 0)
        {
            coin_value = 6000;
            if (coin_value <= PlayerPrefs.GetInt("TotalCash"))
            {
                purchase_gun(coin_value);
                PlayerPrefs.SetInt("UnlockTaxi3", 1);
                select.SetActive(true);
            }
            else
            {
                not_enough_cash.SetActive(true);
                Invoke("RemoveCashImage", 2f);
            }
        }
        else if (gun_counter == 3 && PlayerPrefs.GetInt("UnlockTaxi4") == 0)
        {
            coin_value = 5000;
            if (coin_value <= PlayerPrefs.GetInt("TotalCash"))
            {
                purchase_gun(coin_value);
                PlayerPrefs.SetInt("UnlockTaxi4", 1);
                select.SetActive(true);
            }
            else
            {
                not_enough_cash.SetActive(true);
                Invoke("RemoveCashImage", 2f);
            }
        }
        else if (gun_counter == 4 && PlayerPrefs.GetInt("UnlockTaxi5") == 0)
        {
            coin_value = 7000;
            if (coin_value <= PlayerPrefs.GetInt("TotalCash"))
            {
                purchase_gun(coin_value);
                PlayerPrefs.SetInt("UnlockTaxi5", 1);
                select.SetActive(true);
            }
            else
            {
                not_enough_cash.SetActive(true);
                Invoke("RemoveCashImage", 2f);
            }
        }
        else if (gun_counter == 5 && PlayerPrefs.GetInt("UnlockTaxi6") == 0)
        {
            coin_value = 10000;
            if (coin_value <= PlayerPrefs.GetInt("TotalCash"))
            {
                purchase_gun(coin_value);
                PlayerPrefs.SetInt("UnlockTaxi6", 1);
                select.SetActive(true);
            }
            else
            {
                not_enough_cash.SetActive(true);
                Invoke("RemoveCashImage", 2f);
            }
        }
    }

    void RemoveCashImage()
    {
        not_enough_cash.SetActive(false);
    }
    /// <summary>
    /// Deducts price from TotalCash and refreshes every cash label. Callers set the unlock key
    /// themselves afterwards.
    /// </summary>
    void purchase_gun(int price)
    {
        click_sound();
        cashBar.SetActive(false);
        buyBtn.SetActive(false);
        // Reads the total fresh from PlayerPrefs, so the deduction is made against the saved
        // value; the callers here check the price first, so the total stays at or above 0.
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - price);
        for (int i = 0; i < total_cash.Length; i++)
        {
            total_cash[i].GetComponent<Text>().text = PlayerPrefs.GetInt("TotalCash").ToString();
        }
    }
  
    /// <summary>
    /// Shows the level_section and car_selection_pannel objects; no scene load happens here.
    /// </summary>
    public void got_to_next()
    {
        click_sound();
        level_section.SetActive(true);
        car_selection_pannel.SetActive(true);
    }
    void LoadNext()
    {
        SceneManager.LoadScene("game_play");
    }
    public void click_sound()
    {
        // Plays the click only when the Sound setting is exactly 1; an unset key reads as 0 and
        // stays silent.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            click.Play();
        }
    }
}
