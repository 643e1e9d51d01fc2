/*
 * Caches, for each plane type id, its chosen weapon id in three categories, with inner keys 1
 * ballistic, 2 laser, 3 missile. The cache is filled lazily from PlayerPrefs, falling back to the
 * plane type's defaults. Every getter and saver calls GetAllPlaneWeaponType first, so the cache
 * exists before it is indexed. Savers write PlayerPrefs and the cache together to keep them in
 * step, and getters turn a stored id into its weapon type through GoodsData.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponData
{
    /// <summary>
    /// 1:Ballistic 2:Laser 3:Missile
    /// </summary>
    public static Dictionary<int, Dictionary<int, int>> mAllPlaneWeapons = new Dictionary<int, Dictionary<int, int>>();

    public static void GetAllPlaneWeaponType()
    {
        // Any entry marks the cache as loaded, so it is built once; if the plane list was empty,
        // the cache stays empty and the next call tries again.
        if (mAllPlaneWeapons.Count > 0)
        {
            return;
        }
        foreach (DB_PlaneType pt in GoodsData.mPlaneTypeList)
        {
            // If the list holds the same id twice, the first entry wins.
            if (!mAllPlaneWeapons.ContainsKey(pt.Id))
            {
                Dictionary<int, int> ws = new Dictionary<int, int>();

                // For plane 2 the key is Plane_2_BallisticId; if the key is absent, the plane
                // type's BallisticsId is used.
                ws.Add(1, PlayerPrefs.GetInt("Plane_" + pt.Id + "_BallisticId", pt.BallisticsId));
                ws.Add(2, PlayerPrefs.GetInt("Plane_" + pt.Id + "_LaserId", pt.LaserId));
                ws.Add(3, PlayerPrefs.GetInt("Plane_" + pt.Id + "_MissileId", pt.MissileId));

                mAllPlaneWeapons.Add(pt.Id, ws);
            }
        }
    }

    public static DB_WeaponsType GetWeaponTypeBallisticByPlaneId(int _id)
    {
        GetAllPlaneWeaponType();

        // A plane id missing from the cache throws KeyNotFoundException.
        return GoodsData.GetWeaponsTypeByIndex(mAllPlaneWeapons[_id][1]);
    }

    public static DB_WeaponsType GetWeaponTypeLaserByPlaneId(int _id)
    {
        GetAllPlaneWeaponType();
        return GoodsData.GetWeaponsTypeByIndex(mAllPlaneWeapons[_id][2]);
    }

    public static DB_WeaponsType GetWeaponTypeMissileByPlaneId(int _id)
    {
        GetAllPlaneWeaponType();
        return GoodsData.GetWeaponsTypeByIndex(mAllPlaneWeapons[_id][3]);
    }

    public static void SavePlaneWeapons(int _planeId, int _ballisticId, int _laserId, int _missileId)
    {
        // Three separate writes, one per category, each updating PlayerPrefs and then the cache.
        SavePlaneBallisticWeapons(_planeId, _ballisticId);
        SavePlaneLaserWeapons(_planeId, _laserId);
        SavePlaneMissileWeapons(_planeId, _missileId);
    }

    public static void SavePlaneBallisticWeapons(int _id, int _weaponId)
    {
        GetAllPlaneWeaponType();
        PlayerPrefs.SetInt("Plane_" + _id + "_BallisticId", _weaponId);
        // The cache is updated with the pref, so later getters see the new weapon without
        // reloading.
        mAllPlaneWeapons[_id][1] = _weaponId;
    }

    public static void SavePlaneLaserWeapons(int _id, int _weaponId)
    {
        GetAllPlaneWeaponType();
        PlayerPrefs.SetInt("Plane_" + _id + "_LaserId", _weaponId);
        mAllPlaneWeapons[_id][2] = _weaponId;
    }

    public static void SavePlaneMissileWeapons(int _id, int _weaponId)
    {
        GetAllPlaneWeaponType();
        PlayerPrefs.SetInt("Plane_" + _id + "_MissileId", _weaponId);
        mAllPlaneWeapons[_id][3] = _weaponId;
    }

    public static void SaveCurrentPlaneBallisticWeapons(int _weaponId)
    {
        GetAllPlaneWeaponType();
        // The current plane comes from "PlaneType" (default 1), the plane the shop's hangar shows.
        int id = PlayerPrefs.GetInt("PlaneType", 1);
        PlayerPrefs.SetInt("Plane_" + id + "_BallisticId", _weaponId);
        // If the stored PlaneType id is not in the cache, this indexer throws after the pref has
        // already been written.
        mAllPlaneWeapons[id][1] = _weaponId;
    }

    public static void SaveCurrentPlaneLaserWeapons(int _weaponId)
    {
        GetAllPlaneWeaponType();
        int id = PlayerPrefs.GetInt("PlaneType", 1);
        PlayerPrefs.SetInt("Plane_" + id + "_LaserId", _weaponId);
        mAllPlaneWeapons[id][2] = _weaponId;
    }

    public static void SaveCurrentPlaneMissileWeapons(int _weaponId)
    {
        GetAllPlaneWeaponType();
        int id = PlayerPrefs.GetInt("PlaneType", 1);
        PlayerPrefs.SetInt("Plane_" + id + "_MissileId", _weaponId);
        mAllPlaneWeapons[id][3] = _weaponId;
    }
}
