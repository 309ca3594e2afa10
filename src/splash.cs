/*
 * Shows a loading panel as the scene starts, then opens the main_menu scene two seconds later
 * through an Invoke timer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class splash : MonoBehaviour
{
    public static string BannerId = null;
    public static string InterstitialId;
    public GameObject loading;

    public GameObject privacy;
    public GameObject tick;
    public GameObject ok;

    // Use this for initialization
    void Start()
    {
        loading.SetActive(true);

        // The delay counts scaled time, so it stretches if timeScale is below 1.
        Invoke("loadMenu", 2);
    }

    void loadMenu()
    {
        Application.LoadLevel("main_menu");
    }
    
    // Update is called once per frame
    void Update()
    {

    }
}
