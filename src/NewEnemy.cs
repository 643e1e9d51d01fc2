/*
 * Spawns the day's enemy planes in timed waves and tracks kills toward the win screen. Start
 * zeroes the static counters and calls StartRefresh, which builds the wave table through
 * InitDayEnemy and then ticks RefreshIndexEnemy every 0.01 s. Each due wave picks spawn points
 * under SkyTarget and builds its enemies one at a time. No more than five enemies are active at
 * once, and the rest wait inactive in m_WaitRefresh until DestroyEnemy frees a slot. DestroyEnemy
 * and KillShip record losses, and both show UIWin once kills reach the day's total and m_shipList
 * is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NewEnemy : MonoBehaviour
{
    private int mIndex;
    /// <summary>
    /// Seconds counted since the last wave, in steps of 0.01 for each RefreshIndexEnemy call.
    /// </summary>
    private float m_time;

    /// <summary>
    /// Waves not yet spawned, keyed 1 to N in row order. Each spawned wave's key is removed, so the
    /// lowest remaining key is always m_index + 1.
    /// </summary>
    private Dictionary<int, EnemyGroupList> m_RefreshGroup = new Dictionary<int, EnemyGroupList>();
    private float m_time2;
    private bool m_RefreshNow;
    /// <summary>
    /// Key of the most recently spawned wave; 0 before the first.
    /// </summary>
    private int m_index;
    private int m_index2;

    /// <summary>
    /// Spawn points still free in the current wave, refilled from mTran by InitPositionList.
    /// </summary>
    private List<Transform> m_PList = new List<Transform>();
    /// <summary>
    /// Rebuilt from SkyTarget's children on every InitPositionList call, so any values set
    /// elsewhere are replaced.
    /// </summary>
    public List<Transform> mTran = new List<Transform>();
    /// <summary>
    /// Delay before the next wave, taken from that wave's RefreshTime.
    /// </summary>
    private float m_refreshtime;
    private float m_roletime;

    /// <summary>
    /// Total enemies over all waves, summed by InitDayEnemy; kills are compared against it.
    /// </summary>
    public static int m_daycount = 0;
    /// <summary>
    /// Every spawned enemy not yet passed to DestroyEnemy, whether active or waiting.
    /// ShowDirectionArrow searches this list for its target.
    /// </summary>
    public static List<GameObject> m_EnemyList = new List<GameObject>();

    public static List<GameObject> m_EnemyPlaneList=new List<GameObject>();

    public static int m_Count = 0;

    /// <summary>
    /// Enemies currently active. A new or queued enemy is only activated while this is at most 4,
    /// which keeps it at five or fewer.
    /// </summary>
    private static int m_nowcount = 0;

    /// <summary>
    /// Active ship count at the last CheckEnemyShip; KillShip does not change it.
    /// </summary>
    private static int m_shipcount = 0;

    /// <summary>
    /// Enemies spawned inactive because five were already active, in spawn order.
    /// </summary>
    private static List<GameObject> m_WaitRefresh = new List<GameObject>();

    /// <summary>
    /// Active children of Scene/ship, gathered by CheckEnemyShip. KillShip removes entries, and the
    /// win check needs this list empty.
    /// </summary>
    public static List<GameObject> m_shipList = new List<GameObject>();

    /// <summary>
    /// Container prefab each plane model is placed under; EnemyAi and HealthManager are read from
    /// it.
    /// </summary>
    public GameObject m_enemy;

    private GameObject m_player;

    /// <summary>
    /// Cached by findplay, while KillShip and DestroyEnemy use it directly.
    /// </summary>
    public static UIPlayWindow m_playwindow;

    void Start()
    {
        // Static counters outlive the scene, so they are zeroed before InitDayEnemy adds to
        // m_daycount.
        m_daycount = 0;
        m_Count = 0;
        m_nowcount = 0;
        UIShopData.Init();
        StartRefresh();
        // Set within this same Start call, so it is ready before any scheduled RefreshIndexEnemy
        // call runs.
        m_player = GameObject.Find("MoveParent/WW2");
    }

    void Update()
    {
    }

    public static void CheckEnemyShip()
    {
        m_shipcount = 0;
        m_shipList.Clear();
        // Without a Scene/ship object the list stays empty and m_shipcount stays 0.
        GameObject obj = GameObject.Find("Scene/ship");
        if (obj)
        {
            foreach (Transform tran in obj.transform)
            {
                if (tran.gameObject.activeSelf)
                {
                    m_shipList.Add(tran.gameObject);
                }              
            }
            m_shipcount = m_shipList.Count;
        }

    }


    /// <summary>
    /// Searches for UIPlayWindow only while none is cached; if nothing is found, the field stays
    /// null.
    /// </summary>
    private static void findplay()
    {
        GameObject obj = null;
        if (!m_playwindow)
        {
            obj = GameObject.Find("UI Root/Camera/UI/UIPlayWindow");

        }
        if (obj)
        {
            m_playwindow = obj.GetComponent<UIPlayWindow>();
        }
    }

    public static int GetEnemyshipCount()
    {
        return m_shipcount;
    }

    /// <summary>
    /// Shows UIWin when the removed ship was the last one and every enemy plane is already
    /// destroyed. m_playwindow must already be cached, through ShowLabel, before this runs.
    /// </summary>
    public static void KillShip(GameObject obj)
    {
        m_shipList.Remove(obj);
        if (m_shipList.Count==0&&m_Count>=m_daycount)
        {
            UIWin.Instance.Show();
        }
        m_playwindow.ShowEnemyLabel();
    }

    public static void ShowLabel()
    {
        findplay();
        m_playwindow.ShowEnemyLabel();
    }

    /// <summary>
    /// Replaces the enemy and queue lists and builds the wave table, then polls for due waves every
    /// 0.01 s, starting after 0.01 s.
    /// </summary>
    public void StartRefresh()
    {
        m_EnemyList = new List<GameObject>();
        m_WaitRefresh = new List<GameObject>();
        m_EnemyPlaneList.Clear();
        EnemyAi.mEnemyScritp.Clear();
        InitDayEnemy();
        InvokeRepeating("RefreshIndexEnemy", 0.01f, 0.01f);
    }


    void InvokeLookAtPlayer()
    {
        int randomdifend = (int)((m_EnemyList.Count - m_WaitRefresh.Count) * 0.5f);
        List<int> randomList = new List<int>();
        for (int i = 0; i < randomdifend; i++)
        {
            int enemyIndex = UnityEngine.Random.Range(0, m_EnemyList.Count);
            if (!randomList.Contains(enemyIndex))
            {
                randomList.Add(enemyIndex);
            }
            else
            {
                i--;
            }
        }
    }

    /// <summary>
    /// Share of the day's enemies destroyed, e.g. 6 of 20 gives 0.3. With m_daycount at 0, float
    /// division gives NaN or infinity rather than throwing.
    /// </summary>
    public static float GetTotalKill()
    {
        return (float)m_Count / m_daycount;
    }

    /// <summary>
    /// Activates the oldest queued enemy while fewer than five are active, at most one per call.
    /// </summary>
    static void CheckWaitRefresh()
    {

        if (m_WaitRefresh.Count == 0 || m_nowcount > 4)
        {
            return;
        }

        var plane = m_WaitRefresh[0];
        if (plane)
        {
            m_nowcount++;
            plane.SetActive(true);
            m_WaitRefresh.Remove(plane);
        }


    }

    /// <summary>
    /// The active count drops before CheckWaitRefresh so that the freed slot can go to a queued
    /// enemy at once.
    /// </summary>
    public static void DestroyEnemy(GameObject obj)
    {
        m_nowcount--;
        m_Count++;
        CheckWaitRefresh();
        m_EnemyList.Remove(obj);
        // Same win rule as KillShip: all day's enemies killed and no ship left.
        if (m_Count >= m_daycount&&m_shipList.Count==0)
        {
            UIWin.Instance.Show();
        }
        m_playwindow.ShowEnemyLabel();
    }

    /// <summary>
    /// Returns an index into m_PList, so the caller must read the point before removing it.
    /// </summary>
    private int RandomPosition()
    {
        // A wave that has used up every point starts on them again.
        if (m_PList.Count == 0)
        {
            InitPositionList();
        }
        int index = UnityEngine.Random.Range(0, m_PList.Count);

        // A point 200 units or more from the player is preferred; with none left, a nearer one is
        // taken.
        while (!CheckDistance(index) && Enumerable.Range(0, m_PList.Count).Any(CheckDistance))
        {
            index = UnityEngine.Random.Range(0, m_PList.Count);
        }
        return index;
    }

    bool CheckDistance(int index)
    {
        Transform trans = m_PList[index];
        float mDistance = Vector3.Distance(trans.position, m_player.transform.position);
        if (mDistance < 200)
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// Fills m_PList with every child of SkyTarget in child order, by way of mTran.
    /// </summary>
    private void InitPositionList()
    {
        m_PList.Clear();
        var sky = GameObject.Find("SkyTarget");
        mTran.Clear();
        for (int i = 0; i < sky.transform.childCount; i++)
        {
            mTran.Add(sky.transform.GetChild(i));
        }

        foreach (var item in mTran)
        {
            m_PList.Add(item);
        }
    }

    private Transform RandomRolePosition()
    {
        int index = UnityEngine.Random.Range(0, mTran.Count);
        return mTran[index];
    }

    /// <summary>
    /// Turns each DB_DayRefresh row into an EnemyGroupList stored under keys 1, 2, … in row order.
    /// Only the first row's RefreshTime goes into m_refreshtime here, as the delay before wave 1;
    /// RefreshIndexEnemy reads each later one when the wave before it spawns.
    /// </summary>
    void InitDayEnemy()
    {
        EnemyData.InitDayRefrensh();
        List<DB_DayRefresh> list = EnemyData.GetDayRefresh();
        int i = 0;
        foreach (var item in list)
        {
            i++;
            if (i == 1)
            {
                m_refreshtime = item.RefreshTime;
            }
            int _count = item.RefreshCount;
            // RefreshRule holds the id,percentage pairs that FormatEnemyGroup parses.
            Dictionary<int, EnemyGroup> group = FormatEnemyGroup(item.RefreshRule);
            EnemyGroupList groupList = new EnemyGroupList();
            groupList.EnemyCount = _count;
            groupList.EnemyGroup = group;
            groupList.RefreshTime = item.RefreshTime;
            groupList.HealthAddition = item.HealthAddition;
            groupList.AttackAddition = item.AttackAddition;
            groupList.PaoNum = item.PaoNum;
            groupList.PaoSpeed = item.PaoSpeed;
            groupList.Reload = item.Reload;
            groupList.PlaneNum = item.PlaneNum;
            groupList.BulletRate = item.BulletRate;
            groupList.BulletNum = item.BulletNum;
            groupList.PlaneAI = new PlaneAIParameter();
            groupList.PlaneAI.WeaponsCoolingTotalTime = item.WeaponsCoolingTotalTime;
            groupList.PlaneAI.mAttactDuration = item.mAttactDuration;
            groupList.PlaneAI.mFreezeDirectionTotalTime = item.mFreezeDirectionTotalTime;
            groupList.PlaneAI.mTrackLockDirectionInterval = item.mTrackLockDirectionInterval;
            groupList.PlaneAI.mTrackLockDirectionTotalTime = item.mTrackLockDirectionTotalTime;
            // Counts add across rows, e.g. 8 and 12 give 20, and the total is published to
            // EnemyData.EnemyCount.
            m_daycount += _count;
            m_RefreshGroup.Add(i, groupList);
        }
        EnemyData.EnemyCount = m_daycount;
    }




    /// <summary>
    /// m_time grows by 0.01 per call, so each wave waits its own RefreshTime after the previous
    /// one, e.g. rows 5, 10 and 8 spawn at about 5, 15 and 23 s.
    /// </summary>
    public void RefreshIndexEnemy()
    {

        m_time += 0.01f;
        if (m_time < m_refreshtime && !m_RefreshNow)
        {

            return;
        }

        // Once every wave has spawned, each tick returns here while the repeating invoke keeps
        // running.
        if (m_RefreshGroup.Count == 0)
        {
            return;
        }

        // Keys are consecutive and each spawned one is removed, so after the increment this is
        // always the next key.
        m_index++;

        EnemyGroupList list = m_RefreshGroup[m_index];
        RefreshEnemy(list.EnemyCount, list.EnemyGroup, list.HealthAddition, list.AttackAddition, list.PaoNum, list.PaoSpeed, list.Reload, list.PlaneNum, list.BulletNum, list.BulletRate, list.PlaneAI);
        // The next wave's delay is read before this key is removed; after the last wave there is
        // none to read.
        if (m_RefreshGroup.Count > 1)
        {
            m_refreshtime = m_RefreshGroup[m_index + 1].RefreshTime;

        }
        m_RefreshGroup.Remove(m_index);
        m_time = 0;

    }

    /// <summary>
    /// Spawns one wave, starting from the full set of SkyTarget points, then spawning each entry's
    /// share of count in key order.
    /// </summary>
    void RefreshEnemy(int count, Dictionary<int, EnemyGroup> _group, float HealthAddition, float AttackAddition, int _paoNum, float _paoSpeed, float _reload, int _planeNum, int BulletNum, float BulletRate, PlaneAIParameter planeAI)
    {

            InitPositionList();
            int spawned = 0;
            foreach (var key in _group.Keys)
            {
                // EnemyOdd is a percentage of the wave count. Fractions round up through the loop,
                // e.g. count 10 at 25 gives 2.5 and spawns 3, but the wave never spawns more than
                // its count, which is what m_daycount counts.
                float resultCount = (float)count * _group[key].EnemyOdd * 0.01f;
                 for (int i = 0; i < resultCount && spawned < count; i++, spawned++)
                 {
                     int address = RandomPosition();
                     Transform trans = m_PList[address];
                     // The point is removed so two enemies of one wave share one only once all
                     // are used.
                     m_PList.Remove(trans);
                     RefreshEnemy(trans, _group[key].EnemyId, HealthAddition, AttackAddition, address, _paoNum, _paoSpeed, _reload, _planeNum, BulletNum, BulletRate, planeAI);
                 }
            }

    }

    /// <summary>
    /// Builds one enemy: the plane model for shipid goes inside a fresh m_enemy container, EnemyAi
    /// and the plane's WeaponsManager get this wave's values, and the enemy is then either
    /// activated or queued inactive.
    /// </summary>
    void RefreshEnemy(Transform tran, int shipid, float HealthAddition, float AttackAddition, int index, int _paoNum, float _paoSpeed, float _reload, int _planeNum, int BulletNum, float BulletRate, PlaneAIParameter planeAI)
    {
        DB_Plane mplane = UIShopData.GetPlaneById(shipid);
        string PlanePath = mplane.GameAssetPath;
        GameObject enemyplane = AssetManager.Instantiate(PlanePath);
        GameObject enemy = AssetManager.Instantiate(m_enemy);

        // Setting parent keeps the world position, so the model's prefab-local position and scale
        // are restored afterwards to sit at the same offset inside the container.
        Vector3 mPlaneScale = enemyplane.transform.localScale;
        Vector3 mPlanepos = enemyplane.transform.localPosition;
        enemyplane.transform.parent = enemy.transform;

        enemy.name = shipid.ToString();

        enemyplane.transform.localPosition = mPlanepos;

        enemyplane.transform.localEulerAngles = Vector3.zero;

        enemyplane.transform.localScale = mPlaneScale;
        enemyplane.name = mplane.PlaneName;

        // Hides flames_flame_blue_1, _2 and onward, stopping at the first number with no such
        // child.
        int flame = 1;
        while (true)
        {
            Transform flametrans = enemyplane.transform.FindChild("flames_flame_blue_" + flame.ToString());
            if (!flametrans)
                break;
            flametrans.gameObject.SetActive(false);
            flame++;
        }


        // Added before the active-or-queued choice, so queued enemies are listed too.
        m_EnemyList.Add(enemy);

        var enemyAi = enemy.GetComponent<EnemyAi>();
        enemyAi.InitMyPlane(mplane, HealthAddition, AttackAddition, BulletNum, BulletRate, planeAI);


        // Placed 20 units along z from the spawn point; the reparenting below keeps this world
        // position.
        enemy.transform.position = tran.transform.position + new Vector3(0, 0, 20);
        enemy.transform.localEulerAngles = new Vector3(0, 0, 0);
        enemy.transform.parent = GameObject.Find("enemy").transform;

        Transform wudi = enemyplane.transform.FindChild("WuDi");
        if (wudi)
        {
            wudi.gameObject.SetActive(false);
        }

        WeaponsManager weaponsManager = enemyplane.GetComponent<WeaponsManager>();
        enemyAi.mWeaponManger = weaponsManager;
        HealthManager healthManager = enemy.GetComponent<HealthManager>();

        DB_WeaponsType tballistic = GoodsData.GetWeaponsTypeByIndex(mplane.BallisticsId);
        DB_WeaponsType tlaser = GoodsData.GetWeaponsTypeByIndex(mplane.LaserId);
        DB_WeaponsType tmissile = GoodsData.GetWeaponsTypeByIndex(mplane.MissileId);
        WeaponPos mweponpos = enemyplane.GetComponent<WeaponPos>();
        // Fire rate is twice the wave's BulletRate. Damage is truncated to int, e.g. plane Damage
        // 20, AttackAddition 1.5 and level addition 2 give 60.
        float Rate = BulletRate * 2f;
        float LevelAddition = UILevelData.GetLevelAddition(EnemyData.Level);
        int BulletDamage = (int)(mplane.Damage * AttackAddition * LevelAddition);
        // Each weapon kind the plane has is set up and enabled in EnemyAi, and each missing kind
        // is disabled.
        if (tballistic != null)
        {
            mweponpos.ChangeType(tballistic);
            weaponsManager.SetBallistic(mweponpos.GetTranByType(tballistic), tballistic, Rate, BulletDamage, tballistic.MoveSpeed, true);
            enemyAi.bEnbleBallistics = true;
        }
        else
        {
            enemyAi.bEnbleBallistics = false;
        }
        if (tlaser != null)
        {
            mweponpos.ChangeType(tlaser);
            weaponsManager.SetLaser(mweponpos.GetTranByType(tlaser), tlaser, Rate, BulletDamage);
            enemyAi.bEnbleLaser = true;
        }
        else
        {
            enemyAi.bEnbleLaser = false;
        }
        if (tmissile != null)
        {
            mweponpos.ChangeType(tmissile);
            weaponsManager.SetMissile(mweponpos.GetTranByType(tmissile), tmissile, Rate, BulletDamage, tmissile.MoveSpeed, true);
            enemyAi.bEnbleMissile = true;
        }
        else
        {
            enemyAi.bEnbleMissile = false;
        }
        healthManager.mBulletBelong = BulletBelong.Enemy;
        weaponsManager.mBulletBelong = BulletBelong.Enemy;
        // With five already active, the enemy waits hidden in m_WaitRefresh until CheckWaitRefresh
        // activates it.
        if (m_nowcount > 4)
        {
            enemy.SetActive(false);
            m_WaitRefresh.Add(enemy);
        }
        else
        {
            m_nowcount++;
            enemy.SetActive(true);
        }

    }

    /// <summary>
    /// Parses "id,odd,id,odd" pairs into keys 1, 2, … in order, e.g. "3,60,5,40" gives {1:(3,60),
    /// 2:(5,40)}. Parsing stops once fewer than three characters remain. Non-numeric text throws in
    /// int.Parse.
    /// </summary>
    Dictionary<int, EnemyGroup> FormatEnemyGroup(string group)
    {
        int index = 0;
        Dictionary<int, EnemyGroup> mlist = new Dictionary<int, EnemyGroup>();
        while (group.Length >= 3)
        {
            index++;
            // For "3,60,5,40", comma is 1 and nextComma is 4, so the percentage is 2 characters;
            // the rest becomes "5,40", where nextComma is -1 and the percentage runs to the end.
            int comma = group.IndexOf(",");
            int nextComma = group.IndexOf(",", comma + 1);
            // With no second comma this comes out negative, so it is replaced just below.
            int oddLength = nextComma - comma - 1;
            if (nextComma == -1)
            {
                oddLength = group.Length - comma - 1;
            }

            int enemyid = int.Parse(group.Substring(0, comma));
            int odd = int.Parse(group.Substring(comma + 1, oddLength));

            EnemyGroup mEnemyGroup = new EnemyGroup();
            mEnemyGroup.EnemyId = enemyid;
            mEnemyGroup.EnemyOdd = odd;

            mlist.Add(index, mEnemyGroup);

            if (nextComma == -1)
            {
                group = string.Empty;
            }
            else
            {
                group = group.Substring(nextComma + 1, group.Length - nextComma - 1);
            }

        }
        return mlist;
    }

}
/// <summary>
/// One entry of a wave rule: an enemy id and its share of the wave as a percentage.
/// </summary>
public class EnemyGroup
{
    public int EnemyId { get; set; }
    public int EnemyOdd { get; set; }
}

/// <summary>
/// One wave's settings, copied from a DB_DayRefresh row, with its id and percentage entries keyed
/// from 1.
/// </summary>
public class EnemyGroupList
{
    public int EnemyCount { get; set; }
    public int PlaneNum { get; set; }
    public float RefreshTime { get; set; }
    public float PaoSpeed { get; set; }
    public int PaoNum { get; set; }
    public float Reload { get; set; }
    public float HealthAddition { get; set; }
    public float AttackAddition { get; set; }
    public int BulletNum { get; set; }
    public float BulletRate { get; set; }

    public Dictionary<int, EnemyGroup> EnemyGroup { get; set; }

    public PlaneAIParameter PlaneAI { get; set; }
}

public class CheckPoint
{
    public int Id { get; set; }
    //关卡ID与正常关卡对应
    public int Day { get; set; }

    public int PlaneNum { get; set; }
    public float Reload { get; set; }
    public float PaoSpeed { get; set; }
    public int PaoNum { get; set; }

    public float RefreshTime { get; set; }

    public float RefreshNum { get; set; }
    public float RefreshCount { get; set; }
    public float RefreshRule { get; set; }
    public float HealthAddition { get; set; }
    public float AttackAddition { get; set; }

    public int BulletNum { get; set; }
    public float BulletRate { get; set; }

}
