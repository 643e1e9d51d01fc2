/*
 * Row type for the Level table, filled by DatabaseManager.GetLevel and by its query for the
 * highest finished level.
 */
using UnityEngine;

using SimpleSQL;

public class DB_Level
{
    public DB_Level()
    {

    }

    /// <summary>
    /// GetMaxFinishLevel returns this Id, and both UpdateLevel statements select rows by Id, not by
    /// LevelId.
    /// </summary>
    public int Id
    {
        get;
        set;
    }
    public int LevelId
    {
        get;
        set;
    }
    public int LevelIndex
    {
        get;
        set;
    }
    /// <summary>
    /// DatabaseManager treats Finish as progress. A row at -1 becomes 0 when the row with the
    /// previous Id is completed. A completion stores the star count but only ever raises it.
    /// </summary>
    public int Finish
    {
        get;
        set;
    }
    public int BossFlag
    {
        get;
        set;
    }
    int rewardMoney;
    public int RewardMoney
    {
        get { return rewardMoney; }
        set { rewardMoney = value; }
    }
    public int ReplayMoney
    {
        get;
        set;
    }
    public string ScenePath
    {
        get;
        set;
    }
    public float Plane1
    {
        get;
        set;
    }
    public float Plane2
    {
        get;
        set;
    }
    public float Plane3
    {
        get;
        set;
    }
    public float Plane4
    {
        get;
        set;
    }
    public float Plane5
    {
        get;
        set;
    }
    public float Plane6
    {
        get;
        set;
    }
    public float Plane7
    {
        get;
        set;
    }
    public float Plane8
    {
        get;
        set;
    }
    public float Plane9
    {
        get;
        set;
    }
    public float Plane10
    {
        get;
        set;
    }
}
