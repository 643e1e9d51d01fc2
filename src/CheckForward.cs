using UnityEngine;

public class CheckForward : MonoBehaviour {
	
	
	[HideInInspector]
	public EnemyAi _enemy_ai;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Hitting the player plane, named WW2, makes the enemy avoid it; any Scene tagged object makes
	/// it evade.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{
		if(collider.name == "WW2")
		{
			_enemy_ai.NeedAvoid();
		}
		else if(collider.tag == "Scene")
		{
			_enemy_ai.SeteEludeFly();
		}
	}
}
