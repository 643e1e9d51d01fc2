using UnityEngine;

using SimpleSQL;

/// <summary>
/// One row of the DayRefresh table, read all at once by GetDayRefresh.
/// </summary>
public class DB_DayRefresh
{
    public DB_DayRefresh()
    {

    }

    /// <summary>
    /// Id 自增
    /// </summary>
    public int Id
    {
        get;
        set;
    }
    /// <summary>
    /// 成为领航员的天数
    /// </summary>
    public int Day
    {
        get;
        set;
    }
    /// <summary>
    /// 飞机数量
    /// </summary>
    public int PlaneNum
    {
        get;
        set;
    }
    /// <summary>
    ///  炮舰 攻击力
    /// </summary>
    public float PaoSpeed
    {
        get;
        set;
    }
    /// <summary>
    /// 炮塔数量
    /// </summary>
    public int PaoNum
    {
        get;
        set;
    }
    /// <summary>
    /// 冷却
    /// </summary>
    public float Reload
    {
        get;
        set;
    }

    /// <summary>
    /// 尸体持续时间
    /// </summary>
    public float RefreshTime
    {
        get;
        set;
    }
    /// <summary>
    /// 刷新尸体数量
    /// </summary>
    public int RefreshNum
    {
        get;
        set;
    }
    /// <summary>
    /// 刷新次数
    /// </summary>
    public int RefreshCount
    {
        get;
        set;
    }
    /// <summary>
    /// 刷新规则
    /// 1 正常模式 2 追踪模式 
    /// 例如1#2
    /// 在波数1#数量2*尸体出现
    /// </summary>
    public string RefreshRule
    {
        get;
        set;
    }
    /// <summary>
    /// 健康增长值 1为100%
    /// </summary>
    public float HealthAddition
    {
        get;
        set;
    }
    /// <summary>
    /// 攻击值增长 1为100%
    /// </summary>
    public float AttackAddition
    {
        get;
        set;
    }
    /// <summary>
    /// 子弹数量
    /// </summary>
    public int BulletNum
    {
        get;
        set;
    }
    /// <summary>
    /// 子弹增长率
    /// </summary>
    public float BulletRate
    {
        get;
        set;
    }
   

    /// <summary>
    /// 武器冷却时间
    /// </summary>
    public float WeaponsCoolingTotalTime
    {
        get;
        set;
    }

    /// <summary>
    /// 武器攻击时间
    /// </summary>
    public float mAttactDuration
    {
        get;
        set;
    }

    /// <summary>
    /// 冰冻胶弹行走时间
    /// </summary>
    public float mFreezeDirectionTotalTime
    {
        get;
        set;
    }

     /// <summary>
    /// 跟踪导弹转变间隔时间
    /// </summary>
    public float mTrackLockDirectionInterval
    {
        get;
        set;
    }

     /// <summary>
    /// 跟踪导弹总时间
    /// </summary>
    public float mTrackLockDirectionTotalTime
    {
        get;
        set;
    }
}
