/*
 * Sends a NavMeshAgent around a loop of waypoints. It moves on to the next point once within
 * reachDistance, wraps to the first point after the last, and stops the agent once the shared
 * level completion flag is set.
 */
using UnityEngine;
using n_level_handeling;

public class pathFollower : MonoBehaviour
{
    public Transform[] path;
    [HideInInspector]
    public static float speed;
    [HideInInspector]
    public float reachDistance = 0.5f;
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
        Vector3 dist = path[currentPoint].position - transform.position;

        UnityEngine.AI.NavMeshAgent navMeshAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();

        navMeshAgent.SetDestination(path[currentPoint].position);
        transform.LookAt(path[currentPoint]);
       

        if (dist.magnitude<reachDistance)
        {
            currentPoint++;
        }

        if (currentPoint >= path.Length)
        {
            currentPoint = 0;
        }

        if (level_handeling.is_complete)
        {
            // speed is static, so this zeroes it for every pathFollower, but only this agent's own
            // speed is written here.
            speed = 0;
            navMeshAgent.speed = speed;
        }
    }
}
