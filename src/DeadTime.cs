using UnityEngine;

public class DeadTime : MonoBehaviour {
	public float LifeTime=3f;
	// Use this for initialization
	void Start () {
		// Destroys this object LifeTime seconds after it starts.
		Destroy(gameObject,LifeTime);	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
