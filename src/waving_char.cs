/*
 * Makes a character wave once, the first time the Player-tagged object comes within 20 units, and
 * plays the taxi sound if Sound is saved as 1.
 */
using UnityEngine;

public class waving_char : MonoBehaviour {
    bool is_chk;
    float dist;
	// Use this for initialization
	void Start ()
    {
        is_chk = false;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (GameObject.FindWithTag("Player"))
        {
            dist = Vector3.Distance(GameObject.FindWithTag("Player").transform.position, transform.position);

            print(dist);
            if (dist < 20 && !is_chk)
            {
                // is_chk latches after the first trigger, so moving away and coming back does not
                // start the wave again.
                is_chk = true;
                gameObject.GetComponent<Animator>().SetBool("is_wave", true);
                if (PlayerPrefs.GetInt("Sound") == 1)
                {
                    GameObject.Find("taxi_sound").GetComponent<AudioSource>().Play();
                }
                
              }
        }
        
    }
}
