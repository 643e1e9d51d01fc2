/*
 * Row type for PlaneItemLevel, read in full by DatabaseManager.GetPlaneItemLevel. Each row pairs a
 * PlaneId and ItemLevel with armor, speed, damage and reload values, a price for each, and an
 * OpenLevel.
 */
using UnityEngine;

using SimpleSQL;

public class DB_PlaneItemLevel
{
    public DB_PlaneItemLevel()
    {

    }

    public int PlaneId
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
    public int OpenLevel
    {
        get;
        set;
    }
}
