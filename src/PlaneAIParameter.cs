using UnityEngine;

/// <summary>
/// Timing values for one plane's AI; plain fields so that each plane can be given its own set.
/// </summary>
public class PlaneAIParameter:System.Object
{
    //散布时间
	public float WeaponsCoolingTotalTime;			// 武器散射完成时间
	//追踪持续时间
    public float mAttactDuration;				// 锁定持续时间
	//盲飞持续时间
    public float mFreezeDirectionTotalTime;		// 盲飞总时间
    // 瞄准时间
	public float mTrackLockDirectionInterval;			// 锁定完成间隔时间
    //瞄准总时间
	public float mTrackLockDirectionTotalTime;			// 锁定完成用时
}
