/*
 * Walks a character toward path[currentPoint] with the walk animation on, then stops it and turns
 * the animation off once it comes within reachDistance.
 */
using UnityEngine;

public class char_walk : MonoBehaviour
{
    [HideInInspector]
    public float speed;
    [HideInInspector]
    public float reachDistance = 0.5f;

    private int currentPoint;
    public GameObject char_;
    public Transform[] path;
    private bool is_chk, is_gunshoot;

    void Start()
    {
        speed = 1f;  
        is_chk = false;
        char_.GetComponent<Animator>().SetBool("is_walk", true);
    }

    void Update()
    {
            Vector3 dir = path[currentPoint].position - transform.position;
            transform.position = Vector3.MoveTowards(transform.position, path[currentPoint].position, Time.deltaTime * speed);

            // is_chk makes the stop run only once, and with speed at 0 MoveTowards leaves the
            // position where it is.
            if (dir.magnitude < reachDistance & !is_chk)
            {
                is_chk = true;  
                speed = 0f;
                char_.GetComponent<Animator>().SetBool("is_walk", false);
            }
    }
}
