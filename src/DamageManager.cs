/*
 * Tracks hit points and handles death. ApplyDamage plays a random hit sound and subtracts the
 * damage. The hit that drops HP to zero or below notifies any FlightOnDead component, then Dead
 * spawns the effect, disables the player's movement and renderer, and for objects tagged "player"
 * shows the fail screen a second later.
 */
using UnityEngine;

public class DamageManager : MonoBehaviour {
    public AudioClip[] HitSound;
    public GameObject  Effect;
    public GameObject m_player;
    public float HP = 100.0f;

	// Use this for initialization
	void Start () {
	
	}
	
    public void ApplyDamage(float damage,GameObject  killer)
    {
        // An object that is already dead ignores later hits, so death handling runs only once.
        if (HP <= 0) return;

        if(HitSound.Length>0)  AudioSource.PlayClipAtPoint(HitSound[Random.Range(0,HitSound.Length)],transform.position); 
        HP-=damage;
        if(HP<=0)
        {
            if (gameObject.GetComponent<FlightOnDead>())
            {
                gameObject.GetComponent<FlightOnDead>().OnDead(killer); 
            }
            Dead();
        }
    }
    void Dead()
    {
		if(Effect)
        {
		   GameObject effect= Instantiate(Effect,transform.position,transform.rotation)as GameObject;
		   if(GetComponent<Rigidbody>()&&effect.GetComponent<Rigidbody>())
		   {
			  effect.GetComponent<Rigidbody>().velocity=GetComponent<Rigidbody>().velocity;
		   }
        }
		if(m_player)
		{
			 m_player.transform.parent.parent.GetComponent<Move>().enabled=false;
			 m_player.GetComponent<Renderer>().enabled=false;
		}
        if (gameObject.tag == "player")
        {
            Invoke("Restart",1f);
        }
    }
    void Restart()
    {
        UIFail.Instance.Show(); 
    }
}
