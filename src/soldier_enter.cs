using UnityEngine;
using n_level_handeling;
using UnityEngine.SceneManagement;

public class soldier_enter : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Any collider tagged "Flesh" that enters this trigger ends the level.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Flesh")
        {
            SceneManager.LoadScene("level_end");
        }
    }
}
