/*
 * Flies one AI plane through a state machine each fixed step and keeps a screen icon over it.
 * Start finds scene objects, collects waypoints and muzzle points, and adds the plane to the
 * static mFriends or mEnemys list by side, so SetIsFriend must come first. In IdleFly the plane
 * wanders waypoints. After each cooldown it picks a random opposing plane, turns to it in Prepare
 * and fires one burst in Attacking, and FireOne ends the burst back in IdleFly. Enemy planes also
 * chase or swerve from the player, a lock counted in static fields slows them, and Death resets
 * and deactivates the plane.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
 
public class AirplaneAI : MonoBehaviour
{
    private int mZiDanCount;
    private int mPaoCount;
    /// <summary>
    /// Round-robin index into mZiDanPos used by BulletShoot.
    /// </summary>
    private int currentOuter;
    /// <summary>
    /// Side of the plane; decides which static list it joins and which list it draws attack targets
    /// from.
    /// </summary>
    private bool bIsFriend;
    /// <summary>
    /// Number of FireOne calls in the current burst, compared against mShootTotal.
    /// </summary>
    private int mCurrentShoot;
 
    /// <summary>
    /// Updated on every FireOne call, so the attack cooldown counts from the end of a burst, not
    /// its start.
    /// </summary>
    private float mLastAttackTime;
 
    /// <summary>
    /// Muzzle points Z1, Z2, ... under the model, in index order.
    /// </summary>
    private List<GameObject> mZiDanPos = new List<GameObject>();
    /// <summary>
    /// Waypoint steered toward by IdleFly and faced by AvoidFly once it is near its avoid
    /// direction.
    /// </summary>
    public Transform mSpaceTarget;
    /// <summary>
    /// Plane being attacked; FireOne clears it when a burst ends.
    /// </summary>
    private GameObject mAttackTarget;
    /// <summary>
    /// Starting in Forward, the plane only translates straight ahead until a trigger or
    /// TrackPlayerCheck moves it to another state.
    /// </summary>
    private AirplaneState mCurrentPlaneState = AirplaneState.Forward;
 
    private Vector3 mDirection;
    private Quaternion mQuaternion;
    private float mAngle;
 
    /// <summary>
    /// Muzzle effects created once per muzzle index in BulletShoot and reused afterwards.
    /// </summary>
    private Dictionary<int, GameObject> mZidan1 = new Dictionary<int, GameObject>();
    private Dictionary<int, GameObject> mZidan2 = new Dictionary<int, GameObject>();
    private List<Transform> mPao = new List<Transform>();
 
    //testObj field
    private GameObject mTextureObj;
    /// <summary>
    /// RectTransform of the icon, moved to the plane's screen point.
    /// </summary>
    private RectTransform mTextureObjRect;
    private Vector3 mTmp;
    /// <summary>
    /// True while a camera renders this plane; UpdateTexture only moves the icon and checks the
    /// lock while it is set.
    /// </summary>
    private bool bInEye;
    private string planeName = "Spaceship";
    /// <summary>
    /// A burst lasts this many FireOne calls, one per fixed step; at a 0.02 s step, 100 calls take
    /// two seconds.
    /// </summary>
    private int mShootTotal = 100;
 
    /// <summary>
    /// Waypoints taken from the children of SkyTarget.
    /// </summary>
    private List<Transform> mSpaceTargetList = new List<Transform>();
    private float mCurrentDistance;
    /// <summary>
    /// Time of the last waypoint change; IdleFly switches waypoint once mChangeSpaceInvterval
    /// seconds have passed.
    /// </summary>
    private float mLastChangeSpaceTarget;
    /// <summary>
    /// Guards Fire so each attack starts one burst; FireOne resets it when the burst ends.
    /// </summary>
    private bool bAttacking;
    /// <summary>
    /// Rockets already counted, so one rocket object deals damage once even if it triggers again
    /// before its Destroy takes effect.
    /// </summary>
    private List<GameObject> mAttackedObj = new List<GameObject>();
    /// <summary>
    /// Direction AvoidFly turns toward, chosen by BestAvoidDirection.
    /// </summary>
    private Vector3 mAvoidDirection;
    private float mLastAvoidTime;
    private float mDamage;
 
    /// <summary>
    /// Current health; Rebirth resets it to mHealthTotal.
    /// </summary>
    private float mHealth = 1000f;
    private float mHealthTotal = 1000f;
 
    #region 可变参数
    /// <summary>
    /// Turn scale: IdleFly, PreAttack and AvoidFly lerp by mRotaionSpeed / angle, which turns
    /// roughly mRotaionSpeed degrees per step whatever the angle.
    /// </summary>
    private float mRotaionSpeed = 1f;
    /// <summary>
    /// Seconds between bursts, measured from the last FireOne.
    /// </summary>
    private float mAttackInterval = 30f;
    /// <summary>
    /// Leash radius around mZero; beyond it IdleFly heads back to mZero.
    /// </summary>
    private float mMaxDistance = 15000f;
    private float mChangeSpaceInvterval = 60f;
    /// <summary>
    /// Seconds an avoid manoeuvre lasts before AvoidFly returns to IdleFly.
    /// </summary>
    private float mAvoidTotalTime = 10f;
    private float mAvoidInvterval = 60f;
    #endregion
 
    /// <summary>
    /// Beam effects keyed by muzzle index, created once by the Future bullet methods and then
    /// toggled on and off.
    /// </summary>
    public Dictionary<int, GameObject> mBulletList = new Dictionary<int, GameObject>();
    /// <summary>
    /// Muzzle indices whose beams are active; it may hold duplicates, which CloseBulletEffect
    /// handles.
    /// </summary>
    public List<int> mBulletEffectList = new List<int>();
 
    public GoodsBirth mGoodBirth;
 
    //是否显示
    private bool bShow;
    private float mDistanceToPlayer;
    private GameObject mPlayer;
    private bool bDeath;
    private float mMaxSpeed = 100f;
    /// <summary>
    /// Distance moved per fixed step by Translate, not per second; CheckSpeed keeps it between
    /// mLowSpeed and mMaxSpeed.
    /// </summary>
    private float mSpeed;
    private float mLowSpeed;
 
    /// <summary>
    /// Shared by every AirplaneAI instance: planes add themselves in Start, leave in Death, and
    /// draw targets from the opposite list.
    /// </summary>
    public static List<GameObject> mFriends = new List<GameObject>();
    public static List<GameObject> mEnemys = new List<GameObject>();
    /// <summary>
    /// At most this many enemy planes may hold or wait for a lock at once; mCurrentLockNum counts
    /// the slots taken.
    /// </summary>
    public static int mTatalLockNum = 3;
    public static int mCurrentLockNum = 0;
    /// <summary>
    /// bLock is set about a second after a slot is taken and slows the plane; bPrepareLock marks
    /// that this plane holds a slot.
    /// </summary>
    private bool bLock;
    private bool bPrepareLock;
 
    public WeaponsManager mWeaponsManager;
    /// <summary>
    /// Centre point from which the IdleFly leash is measured.
    /// </summary>
    private Transform mZero;
    public UIPlayWindow mPlayWindow;//武器冷却
 
 
    #region Init
    void Start()
    {
        // These named scene objects are required; GameObject.Find returns null when one is
        // missing, and the member access after it then throws a NullReferenceException.
        mPlayWindow = GameObject.Find("UI Root/Camera/UI/UIPlayWindow").GetComponent<UIPlayWindow>();
        bAttacking = false;
        bPrepareLock = false;
        bDeath = false;
        bLock = false;
        mPlayer = GameObject.Find("WW2");
        mZero = GameObject.Find("Zero").transform;
        // InitTarget runs before RandomTarget below, which needs the waypoint list.
        InitTarget();
        InitWeapons();
        if (bIsFriend)
        {
            AirplaneAI.mFriends.Add(this.gameObject);
        }
        else
        {
            AirplaneAI.mEnemys.Add(this.gameObject);
        }
        InitIcon();
        // With an empty SkyTarget no waypoint is picked, mSpaceTarget stays unset unless assigned,
        // and IdleFly then keeps the heading.
        RandomTarget();
        mSpeed = mMaxSpeed;
    }
 
    #region Ballistic Fire
    /// <summary>
    /// Fires one beam from the next muzzle in turn, tilted by a small random vertical offset.
    /// </summary>
    void BulletShoot()
    {
        float _spread = 5f;
        Vector3 _offset = new Vector3(UnityEngine.Random.Range(-_spread, _spread), UnityEngine.Random.Range(-_spread, _spread), UnityEngine.Random.Range(-_spread, _spread)) / 100f;
        // The offset used is vertical only: a value in [-5, 5] divided by 100 tilts the forward
        // vector by at most 0.05 up or down.
        _offset = new Vector3(0, UnityEngine.Random.Range(-_spread, _spread), 0) / 100f;
        Vector3 _forward = this.transform.forward + _offset;
        if (mZiDanPos.Count == 0)
        {
            return;
        }
        // An out-of-range index wraps to the first muzzle, and this call fires nothing.
        if (currentOuter >= mZiDanPos.Count)
        {
            currentOuter = 0;
            return;
        }
        // A destroyed muzzle leaves currentOuter unchanged, so later calls stay on it and fire
        // nothing.
        if (mZiDanPos[currentOuter] == null)
        {
            return;
        }
        var _beam = AssetManager.Instantiate("Prefab/Effects/sniper_beam");
        _beam.transform.rotation = mZiDanPos[currentOuter].transform.rotation;
        _beam.transform.position = mZiDanPos[currentOuter].transform.position;
        _forward = this.transform.forward + _offset;
        _beam.transform.forward = _forward;
        if (bIsFriend)
        {
            _beam.name = "bullet_normal_friend";
        }
        else
        {
            _beam.name = "bullet_normal_enemy";
        }
        // Muzzle effects are parented to the muzzle and cached by index, so each muzzle
        // instantiates them only once.
        if (!mZidan1.ContainsKey(currentOuter))
        {
            var _effect1 = AssetManager.Instantiate("AirStrike/Prefabs/Effects/GunMuzzle");
            _effect1.transform.parent = mZiDanPos[currentOuter].transform;
            _effect1.transform.localPosition = Vector3.zero;
            mZidan1.Add(currentOuter, _effect1);
            _effect1.SetActive(true);
        }
        else
        {
            mZidan1[currentOuter].SetActive(true);
        }
        if (!mZidan2.ContainsKey(currentOuter))
        {
            var _effect2 = AssetManager.Instantiate("Prefab/Player/WFXM_FIRE");
            _effect2.transform.parent = mZiDanPos[currentOuter].transform;
            _effect2.transform.localPosition = new Vector3(0.48f, 0, 1.177f);
            _effect2.transform.localEulerAngles = new Vector3(0, -90, 0);
            mZidan2.Add(currentOuter, _effect2);
            _effect2.SetActive(true);
        }
        // Advances round-robin: with three muzzles the order is 0, 1, 2, 0, ...
        currentOuter++;
        if (currentOuter >= mZiDanPos.Count)
        {
            currentOuter = 0;
        }
        AudioManager.Instance.PlayEffects(this.gameObject, "enemyzidan", 0.2f);
    }
    #endregion
 
    /// <summary>
    /// Collects the direct children of SkyTarget, in hierarchy order, as waypoints.
    /// </summary>
    void InitTarget()
    {
        var _skyTarget = GameObject.Find("SkyTarget");
        var _childCount = _skyTarget.transform.childCount;
        for (int i = 0; i < _childCount; i++)
        {
            var _waypoint = _skyTarget.transform.GetChild(i);
            mSpaceTargetList.Add(_waypoint);
        }
    }
 
    void InitWeapons()
    {
        int _index = 1;
 
        while (true)
        {
            // Searches Spaceship/Z1, Z2, ... and stops at the first missing number, so a gap hides
            // every later muzzle: Z1 and Z3 without Z2 yields only Z1.
            var _muzzle = transform.FindChild(planeName + "/Z" + _index.ToString());
            if (_muzzle == null)
            {
                break;
            }
            mZiDanPos.Add(_muzzle.gameObject);
            _index++;
        }
        mZiDanCount = mZiDanPos.Count;
 
        _index = 1;
        while (true)
        {
            // Same numbered search for the P children.
            var _cannon = transform.FindChild(planeName + "/P" + _index.ToString());
            if (_cannon == null)
            {
                break;
            }
            mPao.Add(_cannon);
            _index++;
        }
        mPaoCount = mPao.Count;
    }
 
    void InitIcon()
    {
        // Creates the icon under the Canvas, hidden until OnBecameVisible shows it.
        mTextureObj = AssetManager.Instantiate("Prefab/Player/Image");
        mTextureObj.transform.SetParent(GameObject.Find("Canvas").transform);
        mTextureObj.SetActive(false);
        mTextureObjRect = mTextureObj.GetComponent<RectTransform>();
    }
 
    #endregion
 
    #region Update State
    /// <summary>
    /// Runs every step before the state switch, so for enemy planes it can override any state.
    /// </summary>
    void TrackPlayerCheck()
    {
        if (bIsFriend)
        {
            return;
        }
        mDistanceToPlayer = Vector3.Distance(transform.position, mPlayer.transform.position);
        // Between 150 and 800 units with the cooldown over, the plane chases the player; 500 units
        // away, with the last burst 40 s ago against a 30 s interval, gives TracePlayer.
        if (mDistanceToPlayer < 800f && mDistanceToPlayer > 150f && Time.time - mLastAttackTime > mAttackInterval)
        {
            mCurrentPlaneState = AirplaneState.TracePlayer;
        }
        // Closer than 150 units starts Avoid; the state check keeps an avoid already running from
        // restarting its timer and direction.
        if (mDistanceToPlayer < 150f && mCurrentPlaneState != AirplaneState.Avoid)
        {
            mCurrentPlaneState = AirplaneState.Avoid;
            mLastAvoidTime = Time.time;
            BestAvoidDirection(mPlayer.transform);
        }
    }
 
    void TrackPlayer()
    {
        mDirection = mPlayer.transform.position - transform.position;
        mQuaternion = Quaternion.LookRotation(mDirection);
        // A lerp factor of fixedDeltaTime * 5, 0.1 at a 0.02 s step, closes a tenth of the
        // remaining turn each step.
        transform.rotation = Quaternion.Lerp(transform.rotation, mQuaternion, Time.fixedDeltaTime * 5f);
    }
 
    /// <summary>
    /// Speed and player checks come first, so a state change applies in the same step; the forward
    /// Translate runs in every state, including Forward, which steers nothing.
    /// </summary>
    void Move()
    {
        CheckSpeed();
        TrackPlayerCheck();
        switch (mCurrentPlaneState)
        {
            case AirplaneState.IdleFly:
                IdleFly();
                TrackTargetCheck();
                break;
            case AirplaneState.TraceTarget:
                TrackTarget();
                break;
            case AirplaneState.Prepare:
                PreAttack();
                break;
            case AirplaneState.Attacking:
                Attacking();
                break;
            case AirplaneState.Avoid:
                AvoidFly();
                break;
            case AirplaneState.Forward:
                break;
            case AirplaneState.TracePlayer:
                TrackPlayer();
                break;
        }
        this.transform.Translate(Vector3.forward * mSpeed);
    }
 
    void IdleFly()
    {
        if (mSpaceTarget == null)
        {
            return;
        }
        mCurrentDistance = Vector3.Distance(transform.position, mZero.position);
        // Beyond mMaxDistance (15000) the target becomes mZero, and it returns to a random
        // waypoint only inside 0.8 of that, 12000, so a plane near the edge does not flip targets
        // every step.
        if (mCurrentDistance > mMaxDistance)
        {
            mSpaceTarget = mZero;
            // Resetting the timer each step while outside keeps the periodic change below from
            // replacing mZero.
            mLastChangeSpaceTarget = Time.time;
        }
        else if (mCurrentDistance < mMaxDistance * 0.8f && mSpaceTarget == mZero)
        {
            RandomTarget();
        }
 
        if (Time.time - mLastChangeSpaceTarget > mChangeSpaceInvterval)
        {
            RandomTarget();
        }
 
        mDirection = mSpaceTarget.transform.position - transform.position;
        mAngle = Vector3.Angle(this.transform.forward, mDirection);
        // Nearly aligned, it snaps with LookAt; under 1 degree it sets the rotation directly;
        // otherwise 45 degrees with mRotaionSpeed 1 gives t ≈ 0.022, about one degree this step.
        if (Mathf.Abs(mAngle) < 0.01f)
        {
            this.transform.LookAt(mSpaceTarget);
            return;
        }
        mQuaternion = Quaternion.LookRotation(mDirection);
        if (mAngle < 1f)
        {
            this.transform.rotation = mQuaternion;
        }
        else
        {
            this.transform.rotation = Quaternion.Lerp(transform.rotation, mQuaternion, mRotaionSpeed / mAngle);
        }
    }
 
    /// <summary>
    /// Keeps turning toward the target and starts a burst only on the first call; bAttacking stays
    /// true until FireOne ends the burst.
    /// </summary>
    void Attacking()
    {
        if (mAttackTarget)
        {
            mDirection = mAttackTarget.transform.position - transform.position;
            mQuaternion = Quaternion.LookRotation(mDirection);
            mAngle = Vector3.Angle(this.transform.forward, mDirection);
            if (Mathf.Abs(mAngle) < 5f)
            {
                transform.LookAt(mAttackTarget.transform);
            }
            else
            {
                // A lerp factor of 0.5 * fixedDeltaTime, 0.01 at a 0.02 s step, turns far slower
                // than TrackPlayer.
                this.transform.rotation = Quaternion.Lerp(transform.rotation, mQuaternion, Time.fixedDeltaTime * 0.5f);
            }
        }
        if (bAttacking)
        {
            return;
        }
        bAttacking = true;
        Fire();
    }
 
    private void TrackTarget()
    {
        // With no target it picks a random plane from mFriends and waits a step before turning.
        if (!mAttackTarget)
        {
            mAttackTarget = mFriends[UnityEngine.Random.Range(0, mFriends.Count)];
            return;
        }
        mDirection = mAttackTarget.transform.position - transform.position;
        mQuaternion = Quaternion.LookRotation(mDirection);
        transform.rotation = Quaternion.Lerp(transform.rotation, mQuaternion, Time.fixedDeltaTime * 5f);
    }
 
    /// <summary>
    /// Sets the target and runs Attacking directly, without changing mCurrentPlaneState.
    /// </summary>
    public void RealAttack(GameObject _target)
    {
        mAttackTarget = _target;
        Attacking();
    }
 
    void TrackTargetCheck()
    {
        // Once the cooldown has passed, it picks a random plane from the opposite list; if that
        // list is empty the old target stays.
        if(Time.time - mLastAttackTime > mAttackInterval)
        {
            if (!bIsFriend)
            {
                if (AirplaneAI.mFriends.Count > 0)
                {
                    mAttackTarget = AirplaneAI.mFriends[UnityEngine.Random.Range(0, AirplaneAI.mFriends.Count)];
                }
            }
            else
            {
                if (AirplaneAI.mEnemys.Count > 0)
                {
                    mAttackTarget = AirplaneAI.mEnemys[UnityEngine.Random.Range(0, AirplaneAI.mEnemys.Count)];
                }
            }
            
            // Prepare is entered even when no target was found; PreAttack then falls back to
            // IdleFly if the target is null.
            mCurrentPlaneState = AirplaneState.Prepare;
        }
 
    }
 
    void PreAttack()
    {
        // A destroyed target also compares equal to null under Unity's object equality, so the
        // plane returns to IdleFly.
        if (mAttackTarget == null)
        {
            mCurrentPlaneState = AirplaneState.IdleFly;
            return;
        }
        mDirection = mAttackTarget.transform.position - transform.position;
        mAngle = Vector3.Angle(this.transform.forward, mDirection);
        // The alignment thresholds match IdleFly, but reaching them moves on to Attacking.
        if (Mathf.Abs(mAngle) < 0.01f)
        {
            mCurrentPlaneState = AirplaneState.Attacking;
            return;
        }
        if (mDirection == Vector3.zero && mAttackTarget == this.gameObject)
        {
            Debug.LogError("dddddddddddddddd");
        }
        mQuaternion = Quaternion.LookRotation(mDirection);
        if (mAngle < 1f)
        {
            this.transform.rotation = mQuaternion;
            mCurrentPlaneState = AirplaneState.Attacking;
        }
        else
        {
            this.transform.rotation = Quaternion.Lerp(transform.rotation, mQuaternion, mRotaionSpeed / mAngle);
        }
    }
 
    void RandomTarget()
    {
        // An empty list leaves mSpaceTarget as it is.
        if (mSpaceTargetList.Count <= 0)
        {
            return;
        }
        mLastChangeSpaceTarget = Time.time;
        // With one waypoint that is already current, the retry below could never succeed, so it
        // returns early.
        if (mSpaceTargetList.Count == 1 && mSpaceTarget == mSpaceTargetList[0])
        {
            return;
        }
        // Draws until the pick differs from the current waypoint, retrying by recursion; with four
        // waypoints each draw repeats with chance 1/4.
        Transform _target = mSpaceTargetList[UnityEngine.Random.Range(0, mSpaceTargetList.Count)];
        if (mSpaceTarget != _target)
        {
            mSpaceTarget = _target;
        }
        else
        {
            RandomTarget();
        }
    }
 
    void OnTriggerEnter(Collider other)
    {
        // Dispatches on the other object's name; contact with the object named WW2 does nothing.
        if (other.gameObject.name == "WW2")
        {
            return;
        }
        // Touching an object named Cube sends the plane to a new waypoint.
        if (other.gameObject.name == "Cube")
        {
            RandomTarget();
            return;
        }
        // Player rockets damage only enemy planes, 10 health each, credited to
        // BulletBelong.Player.
        if (other.gameObject.name == "PlayerRocket")
        {
            if (bIsFriend)
            {
                return;
            }
            if (mAttackedObj.Contains(other.gameObject))
            {
                return;
            }
            mAttackedObj.Add(other.gameObject);
 
            GameObject effect;
            effect = AssetManager.Instantiate("Prefab/Player/BeAttack_Plane", transform);
            effect.transform.position = transform.position;
            effect.transform.parent = transform;
            effect.SetActive(true);
            effect.name = "BOOM";
            AudioManager.Instance.PlayEffects(effect, "boom", 0.3f);
            GameObject.Destroy(effect, 1f);
            GameObject.Destroy(other.gameObject);
            BeAttack(10f, BulletBelong.Player);
            Debug.Log(bIsFriend + " Be Attack " + mHealth);
            return;
        }
        // Reaching its own side's position object is one way out of the initial Forward state into
        // IdleFly.
        if (other.gameObject.name == "FriendPos" && bIsFriend)
        {
            mCurrentPlaneState = AirplaneState.IdleFly;
            return;
        }
        if (other.gameObject.name == "EnemyPos" && !bIsFriend)
        {
            mCurrentPlaneState = AirplaneState.IdleFly;
        }
    }
 
    private void BestAvoidDirection(Transform _tran)
    {
        // Random.Range with int bounds excludes 4, so each case has chance 1/4;
        // InverseTransformDirection maps the world axis into _tran's local space.
        int _axis = UnityEngine.Random.Range(0, 4);
        switch (_axis)
        {
            case 0:
                mAvoidDirection = _tran.InverseTransformDirection(Vector3.left);
                break;
            case 1:
                mAvoidDirection = _tran.InverseTransformDirection(Vector3.right);
                break;
            case 2:
                mAvoidDirection = _tran.InverseTransformDirection(Vector3.down);
                break;
            case 3:
                mAvoidDirection = _tran.InverseTransformDirection(Vector3.up);
                break;
        }
    }
 
    void CheckAvoid(Transform _tran)
    {
        // Starts an avoid at most once per mAvoidInvterval (60 s).
        if (Time.time - mLastAvoidTime > mAvoidInvterval)
        {
            mCurrentPlaneState = AirplaneState.Avoid;
            mLastAvoidTime = Time.time;
            BestAvoidDirection(_tran);
        }
    }
    #endregion
 
    #region UpdateTexture
    /// <summary>
    /// Unity calls this and OnBecameInvisible when any camera starts or stops rendering the plane's
    /// renderer.
    /// </summary>
    void OnBecameVisible()
    {
        bInEye = true;
        if (mTextureObj)
        {
            mTextureObj.SetActive(true);
            mTmp = Camera.main.WorldToScreenPoint(this.transform.position);
            // Zeroing z places the icon on the canvas at the screen point.
            mTmp.z = 0;
            mTextureObjRect.position = mTmp;
        }
    }
 
    void OnBecameInvisible()
    {
        bInEye = false;
        if (mTextureObj)
        {
            mTextureObj.SetActive(false);
            // An enemy leaving view gives up its lock slot and resets bShow, so the lock can start
            // again when it returns.
            if (!bIsFriend)
            {
                bShow = false;
                CancelLock();
 
            }
        }
    }
 
    /// <summary>
    /// 添加锁死判断
    /// </summary>
    void UpdateTexture()
    {
        if (!mTextureObj)
        {
            return;
        }
        if (bInEye)
        {
            mDistanceToPlayer = Vector3.Distance(this.transform.position, mPlayer.transform.position);
            mTmp = Camera.main.WorldToScreenPoint(this.transform.position);
            mTmp.z = 0;
            mTextureObjRect.position = mTmp;
            if (!bIsFriend)
            {
                // The lock starts on the step an enemy comes within 800 units, and only if a slot
                // is free; bShow stays true otherwise, so with three slots taken a fourth enemy
                // retries only after leaving range or view.
                if (mDistanceToPlayer < 800)
                {
                    if (!bShow)
                    {
                        bShow = true;
                        if (mCurrentLockNum < mTatalLockNum)
                        {
                            StartLockEnemy();
                        }
                    }
                }
                else
                {
                    if (bShow)
                    {
                        bShow = false;
                        CancelLock();
                    }
                }
            }
        }
    }
    #endregion
 
    #region SpeedUp
    void CheckSpeed()
    {
        if (bLock)
        {
            if (mSpeed > mLowSpeed)
            {
                // Speed changes by 10 per second of fixed time, 0.2 per step at 0.02 s, and may
                // pass the bound by one step.
                mSpeed -= Time.fixedDeltaTime * 10f;
            }
        }
        else
        {
            if (mSpeed < mMaxSpeed)
            {
                mSpeed += Time.fixedDeltaTime * 10f;
            }
        }
    }
    void StartLockEnemy()
    {
        if (bPrepareLock)
        {
            return;
        }
        // The slot is taken at once, while LockEnemy sets bLock about a second later; CancelLock
        // can still cancel that pending call.
        mCurrentLockNum++;
        bPrepareLock = true;
        Invoke("LockEnemy", 1f + Time.fixedDeltaTime);
    }
 
    /// <summary>
    /// Frees the slot only if this plane took one, so mCurrentLockNum is never decremented twice,
    /// and drops a lock still pending.
    /// </summary>
    void CancelLock()
    {
        if (bPrepareLock)
        {
            mCurrentLockNum--;
            bPrepareLock = false;
        }
        CancelInvoke("LockEnemy");
        bLock = false;
    }
 
    void LockEnemy()
    {
        bLock = true;
    }
    #endregion
 
    #region Avoid
    void AvoidFly()
    {
        // For mAvoidTotalTime seconds after the avoid began, the plane turns toward
        // mAvoidDirection, then returns to IdleFly.
        if (Time.time - mLastAvoidTime < mAvoidTotalTime)
        {
            mAngle = Vector3.Angle(this.transform.forward, mAvoidDirection);
            if (Mathf.Abs(mAngle) < 5f)
            {
                // Within 5 degrees of the avoid direction, it faces the current waypoint instead.
                this.transform.LookAt(mSpaceTarget);
                return;
            }
            mQuaternion = Quaternion.LookRotation(mAvoidDirection);
            if (mAngle < 5f)
            {
                this.transform.rotation = mQuaternion;
            }
            else
            {
                this.transform.rotation = Quaternion.Lerp(transform.rotation, mQuaternion, mRotaionSpeed / mAngle);
            }
        }
        else
        {
            mCurrentPlaneState = AirplaneState.IdleFly;
        }
    }
    #endregion
 
    #region Fire
    private void Fire()
    {
        // Resets the counter, tells mWeaponsManager to fire, then calls FireOne every fixed step.
        mCurrentShoot = 0;
        BallisticFire();
        InvokeRepeating("FireOne", Time.fixedDeltaTime, Time.fixedDeltaTime);
    }
 
    void BallisticFire()
    {
        mWeaponsManager.BallisticFire();
    }
 
    void MissileFire()
    {
        mWeaponsManager.MissileFire();
    }
 
    void LaserFire()
    {
        mWeaponsManager.LaserFire();
    }
 
    void FireOne()
    {
        mLastAttackTime = Time.time;
        mCurrentShoot++;
        // After mShootTotal calls the burst ends: the repeat stops, the target and bAttacking
        // clear, the beam effects close and the weapons stop.
        if (mCurrentShoot >= mShootTotal)
        {
            mCurrentShoot = 0;
            CancelInvoke("FireOne");
            mAttackTarget = null;
            bAttacking = false;
            mCurrentPlaneState = AirplaneState.IdleFly;
            CloseBulletEffect();
            mWeaponsManager.Stop();
        }
    }
    #endregion
 
    #region Bullet Effect
    void FutureBulletShootTest()
    {
        if (mZiDanPos.Count == 0)
        {
            return;
        }
        // Walks muzzle indices from last to first, creating one beam per index and reactivating it
        // later; every call appends each index to mBulletEffectList, even if it is already there.
        int _current = mZiDanPos.Count;
        while (_current > 0)
        {
            _current--;
            if (!mBulletList.ContainsKey(_current))
            {
                var _effect = AssetManager.Instantiate("Prefab/Effects/sniper_beam");
                _effect.transform.position = mZiDanPos[_current].transform.position;
                _effect.transform.rotation = mZiDanPos[_current].transform.rotation;
                _effect.transform.parent = this.transform;
                mBulletList.Add(_current, _effect);
                if (bIsFriend)
                {
                    _effect.name = "bullet_normal_friend_effect";
                }
                else
                {
                    _effect.name = "bullet_normal_enemy_effect";
                }
            }
            else
            {
                mBulletList[_current].SetActive(true);
            }
            mBulletEffectList.Add(_current);
 
        }
    }
 
    #region Future Mode Bullet Effetc
    void FutureBulletShoot()
    {
        if (mZiDanPos.Count == 0)
        {
            return;
        }
        int _current = mZiDanPos.Count;
        while (_current > 0)
        {
            _current--;
            if (!mBulletList.ContainsKey(_current))
            {
                // Same caching as the test version, but the beam comes from
                // F3DFXController.PlamaBeam at the muzzle pose, under this plane.
                var _beam = F3DFXController.instance.PlamaBeam(mZiDanPos[_current].transform.position, mZiDanPos[_current].transform.rotation, transform);
                var _effect = _beam.gameObject;
                mBulletList.Add(_current, _effect);
                if (bIsFriend)
                {
                    _effect.name = "bullet_normal_friend_effect";
                }
                else
                {
                    _effect.name = "bullet_normal_enemy_effect";
                }
            }
            else
            {
                mBulletList[_current].SetActive(true);
            }
 
            mBulletEffectList.Add(_current);
 
        }
    }
    #endregion
 
    void CloseBulletEffect()
    {
        // Drains mBulletEffectList from the front and deactivates each beam; a duplicate index is
        // deactivated twice and an unknown one is skipped.
        while (mBulletEffectList.Count > 0)
        {
            if (mBulletList.ContainsKey(mBulletEffectList[0]))
            {
                mBulletList[mBulletEffectList[0]].SetActive(false);
            }
            mBulletEffectList.RemoveAt(0);
        }
    }
    #endregion
 
    public void SetIsFriend(bool _isFriend)
    {
        // Must run before Start, which files the plane into mFriends or mEnemys by this flag.
        bIsFriend = _isFriend;
    }
 
    public void BeAttack(float _damage, BulletBelong _bullet_belong)
    {
        mHealth -= _damage;
        // Health is clamped at zero before Death: 5 health and a 10 hit give 0, not -5.
        if (mHealth <= 0)
        {
            mHealth = 0;
            Death(_bullet_belong);
        }
    }
 
    void Death(BulletBelong _bullet_belong)
    {
        if (bIsFriend)
        {
            mFriends.Remove(this.gameObject);
            mGoodBirth.Remove(true, this.gameObject);
        }
        else
        {
            mEnemys.Remove(this.gameObject);
            // Only enemies killed by the player count toward GoodsBirth.mTargetCurrentNum and the
            // win check.
            if (_bullet_belong == BulletBelong.Player)
            {
                GoodsBirth.mTargetCurrentNum++;
                GoodsBirth.CheckWin();
            }
            
            mGoodBirth.Remove(false, this.gameObject);
        }
        if (mTextureObj)
        {
            mTextureObj.SetActive(false);
        }
        // Resets health and lock flags, freeing a lock slot it holds, before deactivation, so the
        // object comes back ready if it is reactivated.
        Rebirth();
        this.gameObject.SetActive(false);
    }
    void Rebirth()
    {
        mHealth = mHealthTotal;
        CancelLock();
    }
 
    public bool GetFriend()
    {
        return bIsFriend;
    }
 
    public bool GetInEye()
    {
        return bInEye;
    }
 
    public void InitAirplane(DB_Checkpoint _checkpoint)
    {
        // Speed is per fixed step: a checkpoint Speed of 5000 gives 50 units per step, and
        // mLowSpeed starts equal to it.
        mMaxSpeed = _checkpoint.Speed / 100f;
        mLowSpeed = mMaxSpeed;
        // Scaled by the step length: RotationSpeed 50 at 0.02 s gives 1, about one degree per step
        // in the turn lerps.
        mRotaionSpeed = _checkpoint.RotationSpeed * Time.fixedDeltaTime;
        mDamage = _checkpoint.Damage;
        mHealthTotal = _checkpoint.Health;
        mHealth = mHealthTotal;
    }
 
    #region Update
    void Update()
    {
    }
 
    void FixedUpdate()
    {
        // Movement runs in the fixed step, matching the per-step Translate and the fixedDeltaTime
        // factors.
        Move();
        UpdateTexture();
    }
    #endregion
}
