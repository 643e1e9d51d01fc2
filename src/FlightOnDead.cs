using UnityEngine;

public class FlightOnDead : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Called by DamageManager when HP first reaches zero. Override to react to the killer.
	/// </summary>
	virtual public void OnDead (GameObject killer){  
	}
}
