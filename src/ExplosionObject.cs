/*
 * On spawn, scatters Num copies of Prefab around this position as debris, and destroys each one
 * after LifeTimeObject seconds. Each piece gets a fixed or random uniform scale, and a piece with
 * a rigidbody gets a random force within plus or minus Force on each axis.
 */
using UnityEngine;

public class ExplosionObject : MonoBehaviour {

    public Vector3 Force;
    public GameObject Prefab;
    public int  Num;
    public float LifeTimeObject=2.0f;
    public AudioClip[] Sounds;
    public bool RandomScale=false;
    public int Scale=20;
	// Use this for initialization
	void Start () {
        if(Prefab)
        {
            int i;
            for (i = 0; i < Num; i++)
            {
                // The integer Random.Range excludes its maximum, so dividing by 10 gives offsets
                // from -1 to 0.9 on x and z and from -1 to 1.9 on y, which biases the pieces
                // upward.
                Vector3 offset = new Vector3(Random.Range(-10, 10), Random.Range(-10, 20), Random.Range(-10, 10))/10.0f;
                GameObject piece = (GameObject)Instantiate(Prefab,transform.position+offset ,transform.rotation);
                Destroy(piece, LifeTimeObject);
                float scaled=Scale;
                if(RandomScale)
                {
                    scaled=Random.Range(1,Scale);
                }
                if(scaled >0) piece.transform.localScale=new Vector3(scaled,scaled,scaled);
                if (piece.GetComponent<Rigidbody>())
                {
                    Vector3 newForce = new Vector3(Random.Range(-Force.x, Force.x), Random.Range(-Force.y, Force.y), Random.Range(-Force.z, Force.z));
                    piece.GetComponent<Rigidbody>().AddForce(newForce);
                }
            }
        }
	}
}
