using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawner of the AirplaneAI battle: on Start it creates mFriendNum friendly and mEnemyNum enemy
/// planes from mPlane at mFriendPos and mEnemyPos, with the CHECKPOINT row of the level played.
/// The planes report back through Remove, and enemy kills by the player through the static
/// counter and CheckWin.
/// </summary>
public class GoodsBirth : MonoBehaviour
{
    public GameObject mPlane;
    public Transform mFriendPos;
    public Transform mEnemyPos;
    public int mFriendNum = 3;
    public int mEnemyNum = 5;
    // Planes of one side are lined up sideways from their spawn point, this far apart.
    public float mSpace = 100f;
    // WEAPONTYPE id of the gun the planes fire.
    public int mBallisticId = 1;
    public float mBallisticRate = 10f;

    public List<GameObject> mFriendList = new List<GameObject>();
    public List<GameObject> mEnemyList = new List<GameObject>();

    /// <summary>
    /// Enemies shot down by the player, and how many win the battle (every enemy spawned).
    /// </summary>
    public static int mTargetCurrentNum = 0;
    public static int mTargetNum = 0;

    void Start()
    {
        // Static counters and AirplaneAI's shared lists outlive the last battle, so they are reset
        // before any plane of this one starts.
        mTargetCurrentNum = 0;
        mTargetNum = mEnemyNum;
        EnemyData.EnemyCount = mTargetNum;
        AirplaneAI.mFriends.Clear();
        AirplaneAI.mEnemys.Clear();
        AirplaneAI.mCurrentLockNum = 0;

        DB_Checkpoint checkpoint = GetCheckpoint(EnemyData.Level);
        for (int i = 0; i < mFriendNum; i++)
        {
            mFriendList.Add(Birth(true, mFriendPos, i, checkpoint));
        }
        for (int i = 0; i < mEnemyNum; i++)
        {
            mEnemyList.Add(Birth(false, mEnemyPos, i, checkpoint));
        }
    }

    DB_Checkpoint GetCheckpoint(int _level)
    {
        foreach (DB_Checkpoint row in DatabaseManager.Instance.GetCheckpoint())
        {
            if (row.Id == _level)
            {
                return row;
            }
        }
        return null;
    }

    /// <summary>
    /// The side is set before the plane's Start, which adds it to AirplaneAI.mFriends or mEnemys.
    /// </summary>
    GameObject Birth(bool _isFriend, Transform _pos, int _index, DB_Checkpoint _checkpoint)
    {
        GameObject _obj = AssetManager.Instantiate(mPlane);
        _obj.name = _isFriend ? "Friend" + _index.ToString() : "Enemy" + _index.ToString();
        _obj.transform.parent = this.transform;
        _obj.transform.position = _pos.position + _pos.right * (mSpace * _index);
        _obj.transform.rotation = _pos.rotation;

        AirplaneAI _ai = _obj.GetComponent<AirplaneAI>();
        _ai.SetIsFriend(_isFriend);
        _ai.mGoodBirth = this;
        _ai.InitAirplane(_checkpoint);

        // Friends fight on the player's side: their shots count as the player's.
        WeaponsManager _weapons = _ai.mWeaponsManager;
        DB_WeaponsType _type = GoodsData.GetWeaponsTypeByIndex(mBallisticId);
        WeaponPos _weaponPos = _obj.GetComponent<WeaponPos>();
        _weaponPos.ChangeType(_type);
        _weapons.SetBallistic(_weaponPos.GetTranByType(_type), _type, mBallisticRate, (int)_checkpoint.Damage, _type.MoveSpeed, true);
        _weapons.mBulletBelong = _isFriend ? BulletBelong.Player : BulletBelong.Enemy;
        return _obj;
    }

    public void Remove(bool _isFriend, GameObject _plane)
    {
        if (_isFriend)
        {
            mFriendList.Remove(_plane);
        }
        else
        {
            mEnemyList.Remove(_plane);
        }
    }

    /// <summary>
    /// Shows the win window once the player has shot down the target count of enemies.
    /// </summary>
    public static void CheckWin()
    {
        NewEnemy.ShowLabel();
        if (mTargetCurrentNum >= mTargetNum)
        {
            UIWin.Instance.Show();
        }
    }
}
