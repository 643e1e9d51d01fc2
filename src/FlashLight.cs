using UnityEngine;

[RequireComponent(typeof(Light))]
public class FlashLight : MonoBehaviour {
	
	public float LightMult=2.0f;
	// Update is called once per frame
	void Update () {
		if(!GetComponent<Light>()) return;
		// Fades linearly: with LightMult 2, an intensity of 4 reaches zero in two seconds.
		GetComponent<Light>().intensity-=LightMult*Time.deltaTime;
	}
}
