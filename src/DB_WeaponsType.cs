using UnityEngine;

using SimpleSQL;

/// <summary>
/// One row of WEAPONTYPE: Type 1 ballistic, 2 laser, 3 missile; AssetPath is the shot's prefab.
/// </summary>
public class DB_WeaponsType
{
    public DB_WeaponsType()
    {

    }

    public int Id
    {
        get;
        set;
    }
    public int Type
    {
        get;
        set;
    }
    public string Name
    {
        get;
        set;
    }
    public float MoveSpeed
    {
        get;
        set;
    }
    public string AssetPath
    {
        get;
        set;
    }
}
