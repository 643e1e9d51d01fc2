/*
 * Spins the object one degree per physics step about its local Y axis.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        RotateSelf();

    }

    void RotateSelf()
    {

        transform.Rotate(0.00f, 1.0f, 0.00f);
    }
}
