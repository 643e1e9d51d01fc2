/*
 * Row type for ShipItemLevel, read in full by DatabaseManager.GetShipItemLevel. Each row pairs a
 * ShipId and ItemLevel with armor, speed, damage and reload values and a price for each.
 */
using UnityEngine;

using SimpleSQL;

public class DB_ShipItemLevel
{
    public DB_ShipItemLevel()
    {

    }

    public int ShipId
    {
        get;
        set;
    }
    public int ItemLevel
    {
        get;
        set;
    }
    public float Armor
    {
        get;
        set;
    }
    public int ArmorPrice
    {
        get;
        set;
    }
    public float Speed
    {
        get;
        set;
    }
    public int SpeedPrice
    {
        get;
        set;
    }
    public float Damage
    {
        get;
        set;
    }
    public int DamagePrice
    {
        get;
        set;
    }
    public float Reload
    {
        get;
        set;
    }
    public int ReloadPrice
    {
        get;
        set;
    }
}
