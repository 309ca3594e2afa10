/*
 * Turns this object each frame to face the current objective. It picks the first tagged object
 * found in a fixed order: pickup points 1 to 4, then drop points 1 to 4.
 */
using UnityEngine;

public class arrow_script : MonoBehaviour {
  
    Transform target;
	// Update is called once per frame
	void Update () {
        // Any pickup point wins over every drop point, so a drop point is chosen only when no
        // pickup-tagged object can be found.
        if (GameObject.FindGameObjectWithTag("pick_point"))
        {
            target = GameObject.FindGameObjectWithTag("pick_point").transform;
        }
        else if (GameObject.FindGameObjectWithTag("pick_point2"))
        {
            target = GameObject.FindGameObjectWithTag("pick_point2").transform;
        }
        else if (GameObject.FindGameObjectWithTag("pick_point3"))
        {
            target = GameObject.FindGameObjectWithTag("pick_point3").transform;
        }
        else if (GameObject.FindGameObjectWithTag("pick_point4"))
        {
            target = GameObject.FindGameObjectWithTag("pick_point4").transform;
        }

        else if (GameObject.FindGameObjectWithTag("drop_point"))
        {
            target = GameObject.FindGameObjectWithTag("drop_point").transform;
        }
        else if (GameObject.FindGameObjectWithTag("drop_point2"))
        {
            target = GameObject.FindGameObjectWithTag("drop_point2").transform;
        }
        else if (GameObject.FindGameObjectWithTag("drop_point3"))
        {
            target = GameObject.FindGameObjectWithTag("drop_point3").transform;
        }
        else if (GameObject.FindGameObjectWithTag("drop_point4"))
        {
            target = GameObject.FindGameObjectWithTag("drop_point4").transform;
        }

        // When no tagged object is found, target keeps the one chosen on an earlier frame.
        transform.LookAt(target);
	}
}
