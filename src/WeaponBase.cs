/*
 * Weapon settings: owner and target set in code, rigidbody projectile flag, spin axis and object,
 * and target tags.
 */
using UnityEngine;

public class WeaponBase : MonoBehaviour {
    
	[HideInInspector] 
	public GameObject  Owner;
    
	[HideInInspector] 
	public GameObject  Target;
    
	public bool RigidbodyProjectile=false;
	
    public Vector3 TorqueSpeedAxis=Vector3.zero;
    
	public GameObject TorqueObject;
    
    public string [] TargetTag=new string[]{"Enemy"};
    
}
