/*
 * Each frame eases the rotation a tenth of the way toward a 30-degree pitch and moves 0.5 units
 * forward, so speed depends on frame rate.
 */
using UnityEngine;
 
public class Effectmove : MonoBehaviour {
 
    private Quaternion quaternion = Quaternion.Euler(30, 0, 0);
 
    void Update () {
 
        transform.rotation = Quaternion.Lerp(transform.rotation, quaternion, 0.1f);
 
        transform.Translate(Vector3.forward * 0.5f);
	
	}
}
