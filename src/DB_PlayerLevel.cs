using UnityEngine;

using SimpleSQL;

/// <summary>
/// One row of PLAYERLEVEL.
/// </summary>
public class DB_PlayerLevel
{
    public DB_PlayerLevel()
    {

    }

    public int Id
    {
        get;
        set;
    }
}
