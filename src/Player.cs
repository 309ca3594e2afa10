/*
 * Drives the player vehicle's level logic from its trigger and collision events: counting down
 * check points, running a pick-up pause, filling a progress bar while parked in a drop zone,
 * draining a damage bar on hits, and adding collected cash to the total saved in PlayerPrefs.
 * Level state lives in static fields of level_handeling, which these handlers read and change.
 * Both a finished drop and an emptied damage bar end in load_next, which opens the level_end
 * scene.
 */
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine;
using n_level_handeling;
using UnityEngine.SceneManagement;
using Heyzap;
using UnityEngine.Advertisements;


public class Player : MonoBehaviour
{

    public GameObject cash_text;

    bool is_chk;
    int i_cash;

    public GameObject l3_drop_point;
    public GameObject l7_drop_point;
    public GameObject char_walk;
    // Use this for initialization
    void Start()
    {
        cash_text.GetComponent<Text>().text = i_cash.ToString();
        i_cash = 0;
        counter = 0;
    }

    // Update is called once per frame
    void Update()
    {


    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "check_point")
        {
            level_handeling.i_check_point--;
            GameObject.Find("t_check_point").GetComponent<Text>().text = level_handeling.i_check_point.ToString();

            Destroy(other.gameObject);
            // Levels 3 and 7 reveal their drop point only after every check point has been passed.
            if (level_handeling.i_check_point == 0 && PlayerPrefs.GetInt("SelectLevel") == 3)
            {
                l3_drop_point.SetActive(true);
            }
            else if (level_handeling.i_check_point == 0 && PlayerPrefs.GetInt("SelectLevel") == 7)
            {
                l7_drop_point.SetActive(true);
            }
        }
        else if (other.tag == "pick_point")
        {
            Destroy(other.gameObject);
            // Freezing the body and hiding the driving canvas hands control to the walking
            // character for five seconds; StartVehicle then undoes both.
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("RCCCanvas").GetComponent<Canvas>().enabled = false;
            char_walk.GetComponent<char_walk>().enabled = true;
            Invoke("StartVehicle", 5f);
        }
    }

    void StartVehicle()
    {
        char_walk.SetActive(false);
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
        GameObject.Find("RCCCanvas").GetComponent<Canvas>().enabled = true;
    }

    /// <summary>
    /// Counts physics steps spent inside a drop zone; 200 steps in a row fill the bar, and after
    /// 100 steps it shows 0.5.
    /// </summary>
    float counter = 0;

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "drop_point")
        {
            if (counter < 200)
            {
                counter++;
                GameObject.Find("img_fill").GetComponent<Image>().fillAmount = counter / 200;
            }
            else if (!level_handeling.is_complete) {

                GameObject.Find("img_fill").GetComponent<Image>().enabled = false;
                // Setting the shared flag means the else branch runs only once while OnTriggerStay
                // keeps firing, and it also stops pathFollower agents.
                level_handeling.is_complete = true;
                Invoke("load_next", 2f);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        // Leaving any trigger, not only a drop zone, resets the progress to zero.
        counter = 0;
        GameObject.Find("img_fill").GetComponent<Image>().fillAmount = counter / 200;
    }


    void OnCollisionEnter(Collision other)
    {

        if (other.gameObject.tag == "hit_obj" && level_handeling.i_damage >= 0.1f)
        {
            // Each hit removes 0.2, so five hits empty the bar. Float steps of 0.2 leave a tiny
            // remainder, so less than half a hit left counts as empty; later hits count no more.
            level_handeling.i_damage = level_handeling.i_damage - 0.20f;
            GameObject.Find("t_food").GetComponent<Image>().fillAmount = level_handeling.i_damage;

            if (level_handeling.i_damage < 0.1f)
            {
                Invoke("load_next", 0.8f);

            }


        }
        else if (other.gameObject.tag == "cash_box")
        {
            add_cash(other.gameObject.GetComponent<cash_add>().cash);
            Destroy(other.gameObject);
        }

    }

    void load_next()
    {
        Application.LoadLevel("level_end");

    }

    public void add_cash(int cash)
    {
        // Adds to the saved total rather than to i_cash, so cash carries across scenes; for
        // example, a saved 500 plus a 50 box stores and shows 550.
        i_cash = PlayerPrefs.GetInt("TotalCash") + cash;
        PlayerPrefs.SetInt("TotalCash", i_cash);
        cash_text.GetComponent<Text>().text = i_cash.ToString();

    }

}
