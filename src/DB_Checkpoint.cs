using UnityEngine;

using SimpleSQL;

/// <summary>
/// One row of CHECKPOINT: the AirplaneAI planes' values for the level of the same Id.
/// </summary>
public class DB_Checkpoint
{
    public DB_Checkpoint()
    {

    }

    public int Id
    {
        get;
        set;
    }
    public float Speed
    {
        get;
        set;
    }
    public float RotationSpeed
    {
        get;
        set;
    }
    public float Damage
    {
        get;
        set;
    }
    public float Health
    {
        get;
        set;
    }
}
