/*
 * Holds a plane's mount points for each weapon category and its current weapon type in each. The
 * category is the weapon type's Type: 1 ballistic, 2 laser, 3 missile. ChangeType and
 * ChangeTypeById set the current type. GetTranByType and GetTranById return the matching mount
 * array as a new list, which is empty for any other Type.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class WeaponPos : MonoBehaviour {
    public Transform[] mBallistic;
    public Transform[] mMissile;
    public Transform[] mLaser;
    public Transform[] mSelf;

    public DB_WeaponsType mBallisticType;
    public DB_WeaponsType mMissileType;
    public DB_WeaponsType mLaserType;

    /// <summary>
    /// Records the weapon as this plane's current one of its category (Type 1, 2 or 3); any other
    /// Type is ignored. A null type throws, like GetTranByType.
    /// </summary>
    public void ChangeType(DB_WeaponsType _type)
    {
        switch (_type.Type)
        {
            case 1:
                mBallisticType = _type;
                break;
            case 2:
                mLaserType = _type;
                break;
            case 3:
                mMissileType = _type;
                break;
        }
    }

    public void ChangeTypeById(int _id)
    {
        // Resolves the id through GoodsData and then behaves exactly like ChangeType.
        DB_WeaponsType t = GoodsData.GetWeaponsTypeByIndex(_id);

        ChangeType(t);
    }

    /// <summary>
    /// Case 2 maps to mLaser and case 3 to mMissile, although the fields are declared in the order
    /// ballistic, missile, laser.
    /// </summary>
    public List<Transform> GetTranByType(DB_WeaponsType _type)
    {
        // A fresh list each call, so callers can change it without touching the mount arrays.
        List<Transform> mList = new List<Transform>();

        switch (_type.Type)
        {
            case 1:
                foreach (Transform b in mBallistic)
                {
                    mList.Add(b);
                }
                break;
            case 2:
                foreach (Transform l in mLaser)
                {
                    mList.Add(l);
                }
                break;
            case 3:
                foreach (Transform m in mMissile)
                {
                    mList.Add(m);
                }
                break;
        }
        return mList;
    }

    public List<Transform> GetTranById(int _id)
    {
        DB_WeaponsType _type = GoodsData.GetWeaponsTypeByIndex(_id);

        List<Transform> mList = new List<Transform>();

        // Same mapping as GetTranByType, applied to the type looked up by id; the two switches
        // must change together.
        switch (_type.Type)
        {
            case 1:
                foreach (Transform b in mBallistic)
                {
                    mList.Add(b);
                }
                break;
            case 2:
                foreach (Transform l in mLaser)
                {
                    mList.Add(l);
                }
                break;
            case 3:
                foreach (Transform m in mMissile)
                {
                    mList.Add(m);
                }
                break;
        }
        return mList;
    }

}
