/*
 * Routes damage to the EnemyAi if one is set, otherwise to the FlightOnHit, which gets no bullet
 * owner; with neither, it only logs.
 */
using UnityEngine;
 
public class HealthManager : MonoBehaviour {
 
    public BulletBelong mBulletBelong;
    public EnemyAi mPlaneAi;
    public FlightOnHit mHit;

    public void BeAttacked(float _damage, BulletBelong _bullet_belong)
    {
        if (mPlaneAi)
        {
            mPlaneAi.BeAttack(_damage, _bullet_belong);
        }
        else if(mHit)
        {
            mHit.BeAttack(_damage);
        }
        else
        {
            Debug.Log("Null!!!");
        }
    }
}
