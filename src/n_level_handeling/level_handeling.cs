/*
 * Sets up and times a level. Start reads SelectLevel and SelectTaxi, shows only that level, places
 * the chosen vehicle at its start point, and applies the level's time limit, reward, checkpoint
 * count, textures and instruction text. Update counts the time down while is_time is true and
 * loads level_end when it runs out. showString types the instruction one character at a time, then
 * reveals the OK button. is_complete and i_score are static, so level_end can read them after the
 * scene changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

namespace n_level_handeling
{
    public class level_handeling : MonoBehaviour
    {
        public GameObject[] vehicle;
        public GameObject[] snow;
        public GameObject[] rain;
        public GameObject[] jungle_vehicle_position;
        public GameObject[] levels;

        public GameObject chk_point;
        private int i_level, video;

        [HideInInspector]
        public static bool is_complete;
        [HideInInspector]
        public static bool is_time;
        /// <summary>
        /// Start resets i_time, i_damage and i_check_point on each load, so values from an earlier
        /// level do not carry over.
        /// </summary>
        public static float i_time, i_damage;
        private float tot_time;
        public static float i_check_point;
        public static int i_score;
        private bool is_stop;
        public Texture snow_road_textrue, road_texture, snow_grass_texture, grass_texture, off_road_texture, mountain_texture, snow_mountain;
        public Material rend, mat_grass, mat_off_road, mat_moun;

        public int chk_level;

        private string str2;
        private int str_l;

        public GameObject ok_btn;

        private string zone = "rewardedVideo";
        private string str = "Alex";

        void Start()
        {
            is_complete = false;
            is_time = false;
            is_stop = false;
            chk_point.SetActive(false);

            // All vehicles are hidden first, so that only the one picked by SelectTaxi is shown
            // below.
            for (int i = 0; i < vehicle.Length; i++)
            {
                vehicle[i].SetActive(false);
            }

            Time.timeScale = 1;
            zone = "rewardedVideo";
            i_time = 100;
            i_damage = 1;
            i_check_point = 0;

            for (int i = 0; i < levels.Length; i++)
            {
                levels[i].SetActive(false);
            }

            // SelectLevel is 1-based while levels and jungle_vehicle_position are 0-based, so
            // level 3 uses levels[2] and jungle_vehicle_position[2]. SelectTaxi indexes vehicle
            // directly, as it does rain and snow in change_texture, so those arrays must follow
            // the same vehicle order.
            i_level = PlayerPrefs.GetInt("SelectLevel");
            levels[i_level - 1].SetActive(true);
            vehicle[PlayerPrefs.GetInt("SelectTaxi")].transform.position = jungle_vehicle_position[i_level - 1].transform.position;
            vehicle[PlayerPrefs.GetInt("SelectTaxi")].transform.rotation = jungle_vehicle_position[i_level - 1].transform.rotation;
            vehicle[PlayerPrefs.GetInt("SelectTaxi")].SetActive(true);

            // Each level sets its own time limit in seconds and its reward. Levels 3 and 7 also
            // show the checkpoint object, with 20 and 30 checkpoints, and levels 8 and 9 set the
            // count to 5.
            if (i_level == 1)
            {
                i_time = 160f;
                change_texture(0);
                str = "You Have To Reach Market Before Time";
                i_score = 300;
            }
            else if (i_level == 2)
            {
                i_time = 90f;
                change_texture(1);
                str = "Test Skills Avoid From Hurdle And Reach At Destination";
                i_score = 400;
            }
            else if (i_level == 3)
            {
                chk_point.SetActive(true);
                i_time = 120f;
                change_texture(0);
                i_check_point = 20;
                i_score = 500;
                str = "Pass Through All Checkpoint To Reach At Destination";
            }
            else if (i_level == 4)
            {
                i_time = 140f;
                change_texture(1);
                str = "Test Skills Avoid From Hurdle And Reach At Destination";
                i_score = 600;
            }
            else if (i_level == 5)
            {
                i_time = 70f;
                change_texture(1);
                str = "Drive Fast On Road And Reach At Destination before Time";
                i_score = 700;
            }
            else if (i_level == 6)
            {
                i_time = 130f;
                change_texture(0);
                str = "Pick Passenger From Road And Drop Him To His Destination";
                i_score = 800;
            }
            else if (i_level == 7)
            {
                chk_point.SetActive(true);
                i_time = 110f;
                i_check_point = 30;
                change_texture(1);
                str = "Pass Through All Checkpoint To Reach At Destination";
                i_score = 900;
            }
            else if (i_level == 8)
            {
                // Level 8 calls no change_texture, so the materials keep whatever textures they
                // last held.
                i_time = 240f;
                i_check_point = 5;
                str = "Drive Fast On Road And Reach At Destination before Time";
                i_score = 1000;
            }
            else if (i_level == 9)
            {
                i_time = 270f; i_check_point = 5;
                change_texture(1);
                str = "Test Skills Avoid From Hurdle And Reach At Destination";
                i_score = 1100;
            }
            else if (i_level == 10)
            {
                i_time = 360f;
                change_texture(0);
                str = "Drive Fast On Road And Reach At Destination before Time";
                i_score = 1200;
            }
            
            // The counter label is written only when an object named t_check_point exists.
            if (GameObject.Find("t_check_point"))
            {
                GameObject.Find("t_check_point").GetComponent<Text>().text = i_check_point.ToString();
            }
            showString();
        }

        void Update()
        {
            // The countdown runs only while is_time is true; Start sets it to false, and nothing
            // in this class sets it to true.
            if (is_time)
            {
                // The time drops by deltaTime each frame and is shown truncated. At 0.3 with a 0.5
                // s frame it becomes -0.2 and reads 0; on the next frame this check fails and
                // level_end loads.
                if (i_time >= 0 && !is_stop)
                {
                    i_time -= Time.deltaTime;
                    GameObject.Find("t_time").GetComponent<Text>().text = ((int)i_time).ToString();
                }
                else
                {
                    // is_stop keeps the countdown from running again once time is up.
                    is_stop = true;
                    SceneManager.LoadScene("level_end");
                }
            }
        }

        void showString()
        {
            // str_l grows by one per call, every 0.1 s. The 36-character level 1 text is fully
            // typed after about 3.6 s, and the OK button appears 2 s after the final call.
            if (str_l < str.Length)
            {
                str_l++;
                str2 = str.Substring(0, str_l);
                Invoke("showString", .1f);
            }
            else
            {
                Invoke("showOK", 2f);
            }
            if (GameObject.Find("instruction_text"))
            {
                GameObject.Find("instruction_text").GetComponent<Text>().text = str2;
            }
        }
        void showOK()
        {
            ok_btn.SetActive(true);
        }
        /// <summary>
        /// A val of 0 applies the normal road, grass, off-road and mountain textures and activates
        /// the chosen vehicle's rain entry. A val of 1 applies the snow set, reusing the snow road
        /// texture for off-road, and activates its snow entry.
        /// </summary>
        void change_texture(int val)
        {
            if (val == 0)
            {
                rend.mainTexture = road_texture;
                mat_grass.mainTexture = grass_texture;
                mat_off_road.mainTexture = off_road_texture;
                mat_moun.mainTexture = mountain_texture;
                rain[PlayerPrefs.GetInt("SelectTaxi")].SetActive(true);
            }
            else if (val == 1)
            {
                rend.mainTexture = snow_road_textrue;
                mat_grass.mainTexture = snow_grass_texture;
                mat_off_road.mainTexture = snow_road_textrue;
                mat_moun.mainTexture = snow_mountain;
                snow[PlayerPrefs.GetInt("SelectTaxi")].SetActive(true);
            }
        }
        public void ShowAd(int val)
        {
        }
    }
}
