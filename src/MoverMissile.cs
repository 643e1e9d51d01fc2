/*
 * Flies a missile straight for its first half second, then steers it toward Target and moves it
 * forward on each physics step. It accelerates from a speed taken from the MoveParent mover.
 * SetTarget supplies the target and the damage. The missile destroys itself after travelling 3000
 * units from its spawn point, and Boom spawns an explosion at its position and destroys it.
 */
using UnityEngine;

public class MoverMissile : MonoBehaviour {
	
	public GameObject Target;
	
	private float Speed=50f;
	private Vector3 oldPos =Vector3.zero;
	private float mDistanceShoot = 3000f;
	private float mStartSpeed;
	private SphereCollider mSphererCollider;
	private float mDistance;
    private float mCurrentLookTime;
    private Quaternion mDiectionQuaternion;
    public float mDamage;
    private float mStartFlyTotalTime = 0.5f;

	 void Start () {
		AudioManager.Instance.PlayEffectsByPath(this.gameObject,"Audio/missile",false);
		oldPos = this.transform.position;
		Move  move= GameObject.Find("MoveParent").GetComponent<Move>();
		this.gameObject.name = "bullet_rocket";
		if (move!=null)
		{
			// Without a Move component, the start speed stays 0.
			mStartSpeed = move.m_speed/100;
		}
		Vector3 dest = this.transform.position + this.transform.forward * 3000+this.transform.up*5;
		this.transform.LookAt(dest);
	}

    public void SetTarget(GameObject _target, float _damage) {
        Target = _target;
        mDamage = _damage;
    }

	 void FixedUpdate () {
        if (mStartFlyTotalTime > 0) {
            mStartFlyTotalTime -= Time.fixedDeltaTime;
        } else if(Target){
            // mCurrentLookTime rises by half a step each tick, so the blend toward the target
            // grows from 0 to 1 over about two seconds. After that, the missile faces the target
            // directly.
            if (mCurrentLookTime <= 1)
            {
                mCurrentLookTime += (Time.fixedDeltaTime / 2);
                mDiectionQuaternion = Quaternion.LookRotation(Target.transform.position - transform.position);
                transform.rotation = Quaternion.Lerp(transform.rotation,  mDiectionQuaternion, mCurrentLookTime);
            }
            else
            {
                transform.LookAt(Target.transform.position);
            }
        }
		mDistance = Vector3.Distance(this.transform.position, oldPos);  
		if (mDistance > mDistanceShoot) {
			Destroy(this.gameObject);
			return;
		}

		if (mStartSpeed<Speed) {
			mStartSpeed+=Time.smoothDeltaTime*10;
		}

		this.transform.Translate(Vector3.forward*mStartSpeed);
	}
	
	public void Boom(){
		GameObject ExplosionGameObject =AssetManager.Instantiate("Prefab/Player/Explosion_08");
		AudioManager.Instance.PlayEffects(ExplosionGameObject,"bighole",0.6f);
		ExplosionGameObject.transform.position= this.gameObject.transform.position;
		ExplosionGameObject.name = "Boom";
		Destroy(this.gameObject);
	}
}
