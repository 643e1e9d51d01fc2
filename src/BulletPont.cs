/*
 * Moves a bullet straight ahead at a fixed speed each physics step. Once it is more than 720 units
 * from its start, it stores its position in ConstantData.mBulletPoint and destroys itself.
 */
using UnityEngine;

public class BulletPont : MonoBehaviour {

    private float Speed = 50f;
    private float mDistance = 720;
    GameObject mPlayer;

    private Vector3 mOldPos = Vector3.zero;
    void Start()
    {
        mOldPos = gameObject.transform.position;
    }

	void FixedUpdate () 
    {
        // Translates along the local forward axis by 50 units per fixed step, whatever the step
        // length. After 14 steps it has gone 700 units, and on the 15th it reaches 750, which is
        // past 720.
        gameObject.transform.Translate(Vector3.forward * Speed);

        if (Vector3.Distance(gameObject.transform.position, mOldPos) > mDistance)
        {
			ConstantData.mBulletPoint = gameObject.transform.position;
            Destroy(gameObject);
        }
	}
}
