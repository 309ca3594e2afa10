using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts the game's scenes as the example host does, on a first run's saved values.
/// </summary>
public static class Session
{
    public static void Start(string scene)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Engine.urls.Clear();
        Engine.quit = false;
        main_UI.isFromNext = false;
        Scenes.Register();
        Engine.Load(scene);
    }

    /// <summary>
    /// Opens the main menu, then the level with the vehicle at that index, and runs its first frame.
    /// </summary>
    public static void Level(int level, int taxi = 0)
    {
        Start("main_menu");
        Program.Do("wait 0.02");
        PlayerPrefs.SetInt("SelectLevel", level);
        PlayerPrefs.SetInt("SelectTaxi", taxi);
        SceneManager.LoadScene("game_play");
        Program.Do("wait 0.04");
    }

    public static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static string Text(string name)
    {
        return Get<UnityEngine.UI.Text>(name).text;
    }

    public static bool Clickable(string name)
    {
        return Get<UnityEngine.UI.Button>(name).interactable;
    }
}
