/*
 * Row type for the Plane table, read in full by DatabaseManager.GetAllPlane. It holds a plane's
 * base stats, upgrade levels, price, asset paths and weapon slot limits as plain properties with
 * no logic. Each property takes the column of the same name.
 */
using UnityEngine;

using SimpleSQL;

public class DB_Plane
{
    public DB_Plane()
    {

    }

    /// <summary>
    /// PlaneItemLevelUp selects rows by this column, written there as planeid. SQLite matches
    /// column names without regard to case.
    /// </summary>
    public int PlaneId
    {
        get;
        set;
    }
    public string PlaneName
    {
        get;
        set;
    }
    public int Num
    {
        get;
        set;
    }
    public float PaoSpeed
    {
        get;
        set;
    }
    public int PaoKouNum
    {
        get;
        set;
    }
    public float Armor
    {
        get;
        set;
    }
    /// <summary>
    /// ArmorLevel, SpeedLevel, DamageLevel and ReloadLevel are the only columns of this table that
    /// DatabaseManager changes. PlaneItemLevelUp adds one to the column chosen by its index 1, 2, 3
    /// or 4, for the row with the given id.
    /// </summary>
    public int ArmorLevel
    {
        get;
        set;
    }
    public float Speed
    {
        get;
        set;
    }
    public int SpeedLevel
    {
        get;
        set;
    }
    public float Damage
    {
        get;
        set;
    }
    public int DamageLevel
    {
        get;
        set;
    }
    public float Reload
    {
        get;
        set;
    }
    public int ReloadLevel
    {
        get;
        set;
    }
    public int Bullet
    {
        get;
        set;
    }
    public int Plane
    {
        get;
        set;
    }
    public int ProtectionCcoverNum
    {
        get;
        set;
    }
    public int Missile
    {
        get;
        set;
    }
    public int God
    {
        get;
        set;
    }
    public int Price
    {
        get;
        set;
    }
    public int Level
    {
        get;
        set;
    }
    public string AssetPath
    {
        get;
        set;
    }
    public string GameAssetPath
    {
        get;
        set;
    }
    public int MaxSpeed
    {
        get;
        set;
    }
    public int MaxSpeedTime
    {
        get;
        set;
    }
    public int MaxHeight
    {
        get;
        set;
    }
    public int MaxBullet
    {
        get;
        set;
    }
    public float RotationSpeed
    {
        get;
        set;
    }
    public float ShootSpeed
    {
        get;
        set;
    }
    public int OwnWeaponNum
    {
        get;
        set;
    }
    public int WeaponTotalNum
    {
        get;
        set;
    }
    public int BallisticsMaxNum
    {
        get;
        set;
    }
    public int LaserMaxNum
    {
        get;
        set;
    }
    public int MissileMaxNum
    {
        get;
        set;
    }
    public int BallisticsId
    {
        get;
        set;
    }
    public int LaserId
    {
        get;
        set;
    }
    public int MissileId
    {
        get;
        set;
    }
}
