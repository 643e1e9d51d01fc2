using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An enemy plane of the Classic battle, on the wrapper NewEnemy spawns. Each physics step it
/// flies after the player ("MoveParent/WW2"), or away from trouble for a while after NeedAvoid or
/// SeteEludeFly; CheckForwardAttack calls StartFire while the player is ahead; shots of the
/// player reach BeAttack through its HealthManager.
/// </summary>
public class EnemyAi : MonoBehaviour
{
    /// <summary>
    /// Every enemy plane of the battle; NewEnemy clears it when the waves start.
    /// </summary>
    public static List<EnemyAi> mEnemyScritp = new List<EnemyAi>();

    public WeaponsManager mWeaponManger;
    public bool bEnbleBallistics;
    public bool bEnbleLaser;
    public bool bEnbleMissile;

    public float mHealth;
    public float mTotalHealth;
    /// <summary>
    /// Distance flown per physics step, the plane's Speed over 100 as for the player.
    /// </summary>
    public float mSpeed = 2f;
    /// <summary>
    /// Degrees the plane turns per second, its RotationSpeed.
    /// </summary>
    public float mRotationSpeed = 40f;
    /// <summary>
    /// Bursts of fire the plane has left.
    /// </summary>
    public int mBulletNum;

    private PlaneAIParameter mAi = new PlaneAIParameter();
    private GameObject mPlayer;
    private Vector3 mAimDirection = Vector3.forward;
    private float mNextAimTime;
    private Vector3 mAvoidDirection;
    private float mAvoidEndTime;
    private bool bFiring;
    private float mNextFireTime;
    private bool bDead;

    void Awake()
    {
        // The forward sensor's link is hidden from the inspector, so it is set here.
        foreach (CheckForward check in GetComponentsInChildren<CheckForward>(true))
        {
            check._enemy_ai = this;
        }
    }

    void Start()
    {
        mPlayer = GameObject.Find("MoveParent/WW2");
    }

    /// <summary>
    /// Health is the plane's Armor times the wave's HealthAddition. The wave's attack addition and
    /// bullet rate already went into the weapons' damage and rate (NewEnemy); bulletNum is the
    /// number of bursts, each lasting mAttactDuration with WeaponsCoolingTotalTime between them.
    /// </summary>
    public void InitMyPlane(DB_Plane _plane, float _healthAddition, float _attackAddition, int _bulletNum, float _bulletRate, PlaneAIParameter _ai)
    {
        mTotalHealth = _plane.Armor * _healthAddition;
        mHealth = mTotalHealth;
        mSpeed = _plane.Speed / 100f;
        mRotationSpeed = _plane.RotationSpeed;
        mBulletNum = _bulletNum;
        mAi = _ai;
        bDead = false;
        if (!mEnemyScritp.Contains(this))
        {
            mEnemyScritp.Add(this);
        }
    }

    void FixedUpdate()
    {
        if (bDead)
        {
            return;
        }
        Vector3 direction;
        if (Time.time < mAvoidEndTime)
        {
            direction = mAvoidDirection;
        }
        else
        {
            direction = AimAtPlayer();
        }
        if (direction != Vector3.zero)
        {
            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(direction), mRotationSpeed * Time.fixedDeltaTime);
        }
        transform.Translate(Vector3.forward * mSpeed);
    }

    /// <summary>
    /// The heading toward the player is taken again every mTrackLockDirectionInterval seconds, so
    /// the plane chases where the player was, not where it is.
    /// </summary>
    Vector3 AimAtPlayer()
    {
        if (!mPlayer || !mPlayer.activeInHierarchy)
        {
            return Vector3.zero;
        }
        if (Time.time >= mNextAimTime)
        {
            mAimDirection = mPlayer.transform.position - transform.position;
            mNextAimTime = Time.time + mAi.mTrackLockDirectionInterval;
        }
        return mAimDirection;
    }

    /// <summary>
    /// The player is dead ahead: break off sideways, away from the player, for
    /// mFreezeDirectionTotalTime seconds.
    /// </summary>
    public void NeedAvoid()
    {
        Vector3 away = transform.right;
        if (mPlayer && Vector3.Dot(mPlayer.transform.position - transform.position, away) > 0)
        {
            away = -away;
        }
        StartAvoid(away + transform.forward * 0.5f);
    }

    /// <summary>
    /// Scenery ahead: pull up for mFreezeDirectionTotalTime seconds.
    /// </summary>
    public void SeteEludeFly()
    {
        StartAvoid(Vector3.up + transform.forward * 0.5f);
    }

    void StartAvoid(Vector3 _direction)
    {
        mAvoidDirection = _direction;
        mAvoidEndTime = Time.time + mAi.mFreezeDirectionTotalTime;
    }

    /// <summary>
    /// Fires every enabled weapon for mAttactDuration seconds, then the weapons cool down for
    /// WeaponsCoolingTotalTime before the next burst.
    /// </summary>
    public void StartFire()
    {
        if (bDead || bFiring || Time.time < mNextFireTime || mBulletNum <= 0 || !mWeaponManger)
        {
            return;
        }
        bFiring = true;
        mBulletNum--;
        if (bEnbleBallistics)
        {
            mWeaponManger.BallisticFire();
        }
        if (bEnbleLaser)
        {
            mWeaponManger.LaserFire();
        }
        if (bEnbleMissile)
        {
            mWeaponManger.MissileFire();
        }
        Invoke("StopFire", mAi.mAttactDuration);
    }

    void StopFire()
    {
        mWeaponManger.Stop();
        bFiring = false;
        mNextFireTime = Time.time + mAi.WeaponsCoolingTotalTime;
    }

    /// <summary>
    /// Ramming the player costs the player armor (FlightOnHit.CollisionPlane).
    /// </summary>
    void OnTriggerEnter(Collider _other)
    {
        if (_other.name == "WW2" && !bDead)
        {
            FlightOnHit hit = _other.GetComponent<FlightOnHit>();
            if (hit)
            {
                hit.CollisionPlane();
            }
        }
    }

    /// <summary>
    /// Only the player's shots count. At 0 health the plane blows up, is gone at the end of the
    /// frame and is counted by NewEnemy.DestroyEnemy.
    /// </summary>
    public void BeAttack(float _damage, BulletBelong _bullet_belong)
    {
        if (bDead || _bullet_belong != BulletBelong.Player)
        {
            return;
        }
        mHealth -= _damage;
        if (mHealth <= 0)
        {
            mHealth = 0;
            Death();
        }
    }

    void Death()
    {
        bDead = true;
        CancelInvoke("StopFire");
        if (mWeaponManger)
        {
            mWeaponManger.Stop();
        }
        mEnemyScritp.Remove(this);
        GameObject effect = AssetManager.Instantiate("Prefab/Player/Explosion_08", transform.position);
        AudioManager.Instance.PlayEffects(effect, "boom", 0.6f);
        gameObject.SetActive(false);
        Destroy(gameObject);
        NewEnemy.DestroyEnemy(gameObject);
    }
}
