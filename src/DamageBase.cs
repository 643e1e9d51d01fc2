/*
 * Inspector-set damage settings: amount, hit effect with its lifetime, and target tags.
 */
using UnityEngine;

public class DamageBase : MonoBehaviour {
    
	[HideInInspector] 
	public GameObject  Owner;
    
	public GameObject  Effect;
    public float LifeTimeEffect=3.0f;
    public string [] TargetTag=new string[]{"Enemy"};
	
    public float Damage=20.0f;
}
