using UnityEngine;

using SimpleSQL;

/// <summary>
/// One row of PLANETYPE: the stock weapon ids and weapon slots of one plane type.
/// </summary>
public class DB_PlaneType
{
    public DB_PlaneType()
    {

    }

    public int Id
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
    public int BallisticsMaxNum
    {
        get;
        set;
    }
    public int MissileMaxNum
    {
        get;
        set;
    }
}
