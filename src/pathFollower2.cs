/*
 * Moves a character straight toward each waypoint in turn at speed units per second and loops back
 * to the first after the last. When the player hits it, it plays a death animation and stays still
 * for 15 seconds.
 */
using UnityEngine;

public class pathFollower2 : MonoBehaviour
{
    public Transform[] path;
    [HideInInspector]
    public float speed;
    [HideInInspector]
    public float reachDistance = 0.50f;
    
    [HideInInspector]
    int currentPoint = 0;

    bool is_gunshoot = false;

    // Use this for initialization
    void Start()
    {
        speed = 0.50f;
    }

    // Update is called once per frame
    void Update()
    {
        // The distance is measured before the move, so a point counts as reached one frame after
        // the character comes within 0.5 units of it.
        Vector3 dir = path[currentPoint].position - transform.position;
        
        transform.position = Vector3.MoveTowards(transform.position, path[currentPoint].position, Time.deltaTime * speed);
        transform.LookAt(path[currentPoint]);


        if (dir.magnitude < reachDistance)
        {
            currentPoint++;
        }

        if (currentPoint >= path.Length)
        {
            currentPoint = 0;
        }
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag=="Player")
        {
            speed = 0;
            // 15 seconds after the latest hit, char_walk clears the death animation and restores
            // the speed.
            CancelInvoke("char_walk");
            Invoke("char_walk",15);
            gameObject.GetComponent<Animator>().SetBool("is_death", true);
        }
    }

    void char_walk()
    {
        gameObject.GetComponent<Animator>().SetBool("is_death", false);
        // Restores the same 0.5 that Start sets.
        speed = 0.50f;
    }
}
