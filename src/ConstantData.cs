/*
 * Holds fixed gameplay distances and speeds, plus one shared global, mBulletPoint. BulletPont
 * writes that global when a bullet expires at its maximum range.
 */
using UnityEngine;

public class ConstantData 
{
    // 敌方最远射击距离
    public const float mDistanceShoot = 800f;
    //追踪距离
    public const float mTraceDistance = 1500f;

    //子弹速度
    public const float mBulletSpeed = 50f;
    //火箭筒子弹速度
    public const float mRocketSpeed = 50f;
    //火箭筒攻击距离
    public const float mRoocketDistance = 3000f;

    //战舰 最小距离
    public const float mShipShootDistance = 2000;
    //战舰 射击子弹速度
    public const float mShipBulletSpeed = 50;


    #region Global variable
    //在开火时将子弹击中点重新赋值(广告牌)
    public static Vector3 mBulletPoint = Vector3.zero;
    #endregion

}
