/*
 * Orbits this object around mTarget at 30 degrees per second while arrow keys are held.
 */
using UnityEngine;

public class Testrotation : MonoBehaviour {

    public GameObject mTarget;
    private float mSpeed = 30;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            // Up and Down turn about the world left and right axes, and Left and Right about up
            // and down, so opposite keys undo each other.
            transform.RotateAround(mTarget.transform.position, Vector3.left, Time.deltaTime * mSpeed);
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            transform.RotateAround(mTarget.transform.position, Vector3.right, Time.deltaTime * mSpeed);
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            transform.RotateAround(mTarget.transform.position, Vector3.up, Time.deltaTime * mSpeed);
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.RotateAround(mTarget.transform.position, Vector3.down, Time.deltaTime * mSpeed);
        }

      
	}
}
