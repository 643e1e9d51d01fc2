/*
 * On spawn, plays a random sound and pushes each rigidbody within Radius away from this position
 * with Force, using an upward modifier of 3.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {

    public int  Force;
    public int  Radius;
    public AudioClip[] Sounds;
	// Use this for initialization
	void Start () {
        Vector3 explosionPos =transform.position;
        Collider[] colliders=Physics.OverlapSphere(explosionPos,Radius);
        if (Sounds.Length > 0) AudioSource.PlayClipAtPoint(Sounds[Random.Range(0, Sounds.Length)], transform.position); 
        foreach(Collider hit in colliders)
        {
            // Colliders without a rigidbody are skipped.
            if ( hit.GetComponent<Rigidbody>() )
                hit.GetComponent<Rigidbody>().AddExplosionForce(Force,explosionPos,Radius,3.0f);
           
        }
	}
}
