/*
 * Row type for the Ship table, read in full by DatabaseManager.GetAllShip. It carries the same
 * column names as the first part of DB_Plane, with ShipId in place of PlaneId and no weapon slot
 * fields.
 */
using UnityEngine;

using SimpleSQL;

public class DB_Ship
{
    public DB_Ship()
    {

    }

    /// <summary>
    /// ShipItemLevelUp matches rows on this column, written there as shipid.
    /// </summary>
    public int ShipId
    {
        get;
        set;
    }
    public string ShipName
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
    public int Armor
    {
        get;
        set;
    }
    /// <summary>
    /// ShipItemLevelUp raises ArmorLevel, SpeedLevel, DamageLevel or ReloadLevel by one for index
    /// 1, 2, 3 or 4. These four level columns are the only ones DatabaseManager writes in this
    /// table.
    /// </summary>
    public int ArmorLevel
    {
        get;
        set;
    }
    public int Speed
    {
        get;
        set;
    }
    public int SpeedLevel
    {
        get;
        set;
    }
    public int Damage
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
}
