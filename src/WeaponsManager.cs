using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The guns, laser and missiles of one plane. Set* gives a weapon its mounts, its row (whose
/// AssetPath is the shot's prefab) and its rate in shots per second from every mount; *Fire starts
/// shooting and Stop ends it. The physics engine does not run here, so this script moves its
/// bullets and tests every shot for hits itself: a shot reaching a HealthManager of the other side
/// calls BeAttacked(damage, mBulletBelong); a shot reaching other solid scenery stops there and
/// damages it when it has a DamageManager.
/// </summary>
public class WeaponsManager : MonoBehaviour
{
    public BulletBelong mBulletBelong;

    /// <summary>
    /// Reach of bullets and the laser, and how far ahead a target is looked for.
    /// </summary>
    public float mShootDistance = ConstantData.mDistanceShoot;
    /// <summary>
    /// Shots that pass this close to a plane's collider hit it.
    /// </summary>
    public float mHitRadius = 3f;
    /// <summary>
    /// A tracking weapon aims at a target only within this angle of the mount's forward.
    /// </summary>
    public float mTrackAngle = 30f;

    class Weapon
    {
        public List<Transform> mounts = new List<Transform>();
        public DB_WeaponsType type;
        public float rate;
        public int damage;
        public float speed;
        public bool track;
        public bool firing;
        public float nextShot;
    }

    class Shot
    {
        public GameObject obj;
        public Vector3 start;
        public float speed;
        public int damage;
    }

    private Weapon mBallistic = new Weapon();
    private Weapon mLaser = new Weapon();
    private Weapon mMissile = new Weapon();
    private List<Shot> mBullets = new List<Shot>();
    private List<MoverMissile> mMissiles = new List<MoverMissile>();

    public void SetBallistic(List<Transform> _mounts, DB_WeaponsType _type, float _rate, int _damage, float _speed, bool _track)
    {
        Set(mBallistic, _mounts, _type, _rate, _damage, _speed, _track);
    }

    public void SetLaser(List<Transform> _mounts, DB_WeaponsType _type, float _rate, int _damage)
    {
        Set(mLaser, _mounts, _type, _rate, _damage, 0, false);
    }

    /// <summary>
    /// With _track the missile homes on the nearest target of the other side. Missiles fly at
    /// MoverMissile's own speed.
    /// </summary>
    public void SetMissile(List<Transform> _mounts, DB_WeaponsType _type, float _rate, int _damage, float _speed, bool _track)
    {
        Set(mMissile, _mounts, _type, _rate, _damage, _speed, _track);
    }

    void Set(Weapon _weapon, List<Transform> _mounts, DB_WeaponsType _type, float _rate, int _damage, float _speed, bool _track)
    {
        _weapon.mounts = _mounts;
        _weapon.type = _type;
        _weapon.rate = _rate;
        _weapon.damage = _damage;
        _weapon.speed = _speed;
        _weapon.track = _track;
    }

    public void BallisticFire()
    {
        StartFire(mBallistic);
    }

    public void LaserFire()
    {
        StartFire(mLaser);
    }

    public void MissileFire()
    {
        StartFire(mMissile);
    }

    /// <summary>
    /// The first shot leaves at once; a weapon that is already firing keeps its rhythm.
    /// </summary>
    void StartFire(Weapon _weapon)
    {
        if (_weapon.firing)
        {
            return;
        }
        _weapon.firing = true;
        if (_weapon.nextShot < Time.time)
        {
            _weapon.nextShot = Time.time;
        }
    }

    /// <summary>
    /// Stops every weapon; shots already flying fly on.
    /// </summary>
    public void Stop()
    {
        mBallistic.firing = false;
        mLaser.firing = false;
        mMissile.firing = false;
    }

    /// <summary>
    /// A plane shot down or hidden stops shooting, and its bullets in flight are gone with it.
    /// </summary>
    void OnDisable()
    {
        Stop();
        foreach (Shot bullet in mBullets)
        {
            if (bullet.obj)
            {
                Destroy(bullet.obj);
            }
        }
        mBullets.Clear();
    }

    void FixedUpdate()
    {
        Shoot(mBallistic);
        Shoot(mLaser);
        Shoot(mMissile);
        MoveBullets();
        CheckMissiles();
    }

    void Shoot(Weapon _weapon)
    {
        if (!_weapon.firing || _weapon.type == null || _weapon.rate <= 0)
        {
            return;
        }
        while (_weapon.nextShot <= Time.time + 0.0001f)
        {
            _weapon.nextShot += 1f / _weapon.rate;
            foreach (Transform mount in _weapon.mounts)
            {
                if (mount && mount.gameObject.activeInHierarchy)
                {
                    ShootFrom(_weapon, mount);
                }
            }
        }
    }

    void ShootFrom(Weapon _weapon, Transform _mount)
    {
        ShowFlash(_mount);
        GameObject target = null;
        if (_weapon.track && _weapon.type.Type == 1)
        {
            target = FindTarget(_mount, mShootDistance, mTrackAngle);
        }
        else if (_weapon.track && _weapon.type.Type == 3)
        {
            // A missile turns round after its target, so it locks on in any direction.
            target = FindTarget(_mount, ConstantData.mRoocketDistance, 0f);
        }
        Vector3 direction = _mount.forward;
        if (target && _weapon.type.Type == 1)
        {
            direction = target.transform.position - _mount.position;
        }
        GameObject shot = AssetManager.Instantiate(_weapon.type.AssetPath, _mount.position);
        if (!shot)
        {
            return;
        }
        shot.transform.rotation = Quaternion.LookRotation(direction);
        switch (_weapon.type.Type)
        {
            case 1:
                Shot bullet = new Shot();
                bullet.obj = shot;
                bullet.start = _mount.position;
                bullet.speed = _weapon.speed;
                bullet.damage = _weapon.damage;
                mBullets.Add(bullet);
                break;
            case 2:
                // The beam hits at once along the mount's forward; its object only shows it.
                shot.transform.parent = _mount;
                Vector3 end = _mount.position + _mount.forward * mShootDistance;
                Collider hit = FindHit(_mount.position, end, mHitRadius);
                if (hit)
                {
                    Hit(hit, _weapon.damage);
                }
                break;
            case 3:
                MoverMissile missile = shot.GetComponent<MoverMissile>();
                missile.SetTarget(target, _weapon.damage);
                mMissiles.Add(missile);
                break;
        }
    }

    /// <summary>
    /// A mount may hold a muzzle flash named "fire"; it is shown on every shot and hides itself.
    /// </summary>
    void ShowFlash(Transform _mount)
    {
        Transform flash = _mount.FindChild("fire");
        if (flash)
        {
            flash.gameObject.SetActive(false);
            flash.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Bullets fly MoveSpeed units per physics step along their heading and are tested over the
    /// whole step, so a fast bullet cannot pass through a plane.
    /// </summary>
    void MoveBullets()
    {
        for (int i = mBullets.Count - 1; i >= 0; i--)
        {
            Shot bullet = mBullets[i];
            if (!bullet.obj)
            {
                mBullets.RemoveAt(i);
                continue;
            }
            Vector3 from = bullet.obj.transform.position;
            Vector3 to = from + bullet.obj.transform.forward * bullet.speed;
            bullet.obj.transform.position = to;
            Collider hit = FindHit(from, to, mHitRadius);
            if (hit)
            {
                Hit(hit, bullet.damage);
            }
            if (hit || Vector3.Distance(to, bullet.start) > mShootDistance)
            {
                Destroy(bullet.obj);
                mBullets.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Missiles move themselves (MoverMissile); here they are tested where they are now and blow
    /// up on the first thing they reach.
    /// </summary>
    void CheckMissiles()
    {
        for (int i = mMissiles.Count - 1; i >= 0; i--)
        {
            MoverMissile missile = mMissiles[i];
            if (!missile)
            {
                mMissiles.RemoveAt(i);
                continue;
            }
            Collider hit = FindHit(missile.transform.position, missile.transform.position, mHitRadius * 2);
            if (hit)
            {
                Hit(hit, missile.mDamage);
                missile.Boom();
                mMissiles.RemoveAt(i);
            }
        }
    }

    void Hit(Collider _collider, float _damage)
    {
        HealthManager health = _collider.GetComponent<HealthManager>();
        if (health)
        {
            health.BeAttacked(_damage, mBulletBelong);
            return;
        }
        AirplaneAI plane = _collider.GetComponent<AirplaneAI>();
        if (plane)
        {
            plane.BeAttack(_damage, mBulletBelong);
            return;
        }
        DamageManager damage = _collider.GetComponent<DamageManager>();
        if (damage)
        {
            damage.ApplyDamage(_damage, gameObject);
        }
    }

    /// <summary>
    /// The first collider along from..to (tested in spheres of _radius) that a shot stops at: a
    /// plane of the other side, or solid scenery. Planes of the shooter's side and trigger zones
    /// are passed through.
    /// </summary>
    Collider FindHit(Vector3 _from, Vector3 _to, float _radius)
    {
        float length = Vector3.Distance(_from, _to);
        int steps = Mathf.Max(1, Mathf.CeilToInt(length / (_radius * 2)));
        for (int i = 0; i <= steps; i++)
        {
            Vector3 point = Vector3.Lerp(_from, _to, (float)i / steps);
            foreach (Collider c in Physics.OverlapSphere(point, _radius))
            {
                if (IsSide(c.gameObject, !IsPlayerSide()))
                {
                    return c;
                }
                if (!c.isTrigger && !IsPlane(c.gameObject))
                {
                    return c;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// The nearest plane of the other side within _distance, and within _angle of the mount's
    /// forward when _angle is above 0. The player's side is the plane "MoveParent/WW2" and the
    /// friendly AirplaneAI planes; the enemy's side is every EnemyAi and the enemy AirplaneAI planes.
    /// </summary>
    GameObject FindTarget(Transform _mount, float _distance, float _angle)
    {
        List<GameObject> planes = new List<GameObject>();
        if (IsPlayerSide())
        {
            foreach (EnemyAi enemy in EnemyAi.mEnemyScritp)
            {
                planes.Add(enemy.gameObject);
            }
            planes.AddRange(AirplaneAI.mEnemys);
        }
        else
        {
            planes.Add(GameObject.Find("MoveParent/WW2"));
            planes.AddRange(AirplaneAI.mFriends);
        }
        GameObject best = null;
        float bestDistance = _distance;
        foreach (GameObject plane in planes)
        {
            if (!plane || !plane.activeInHierarchy)
            {
                continue;
            }
            Vector3 direction = plane.transform.position - _mount.position;
            if (direction.magnitude > bestDistance)
            {
                continue;
            }
            if (_angle > 0 && Vector3.Angle(_mount.forward, direction) > _angle)
            {
                continue;
            }
            best = plane;
            bestDistance = direction.magnitude;
        }
        return best;
    }

    bool IsPlayerSide()
    {
        return mBulletBelong == BulletBelong.Player;
    }

    static bool IsPlane(GameObject _obj)
    {
        return _obj.GetComponent<HealthManager>() || _obj.GetComponent<AirplaneAI>();
    }

    /// <summary>
    /// Whether the object is a plane of the player's side (_player) or of the enemy's side.
    /// </summary>
    static bool IsSide(GameObject _obj, bool _player)
    {
        HealthManager health = _obj.GetComponent<HealthManager>();
        if (health)
        {
            return (health.mBulletBelong == BulletBelong.Player) == _player;
        }
        AirplaneAI plane = _obj.GetComponent<AirplaneAI>();
        if (plane)
        {
            return plane.GetFriend() == _player;
        }
        return false;
    }
}
