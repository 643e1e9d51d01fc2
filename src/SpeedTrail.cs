/*
 * Slides the object 60 units toward negative local z every 0.02 s and destroys it after 5 seconds.
 */
using UnityEngine;

public class SpeedTrail : MonoBehaviour {

    void Start()
    {
        InvokeRepeating("MoveToCamera", 0.01f, 0.02f);
        Destroy(gameObject, 5);
    }

    void MoveToCamera()
    {
        transform.localPosition +=new Vector3(0,0,-60);
    }

}
