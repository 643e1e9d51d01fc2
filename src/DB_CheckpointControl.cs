using UnityEngine;

using SimpleSQL;

/// <summary>
/// One row of CHECKPOINTCONTROL.
/// </summary>
public class DB_CheckpointControl
{
    public DB_CheckpointControl()
    {

    }

    public int Id
    {
        get;
        set;
    }
}
