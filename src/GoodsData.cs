using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Static cache of the weapon rows (WEAPONTYPE) and plane type rows (PLANETYPE). Both are read
/// through DatabaseManager the first time they are needed and kept, as they never change in play.
/// </summary>
public class GoodsData
{
    static List<DB_PlaneType> m_PlaneTypeList = new List<DB_PlaneType>();
    static List<DB_WeaponsType> m_WeaponsTypeList = new List<DB_WeaponsType>();

    /// <summary>
    /// Every plane type row in table order; WeaponData walks it to build its weapon cache.
    /// </summary>
    public static List<DB_PlaneType> mPlaneTypeList
    {
        get
        {
            if (m_PlaneTypeList == null || m_PlaneTypeList.Count == 0)
            {
                m_PlaneTypeList = DatabaseManager.Instance.GetPlaneType();
            }
            return m_PlaneTypeList;
        }
    }

    static List<DB_WeaponsType> GetWeaponsTypeList()
    {
        if (m_WeaponsTypeList == null || m_WeaponsTypeList.Count == 0)
        {
            m_WeaponsTypeList = DatabaseManager.Instance.GetWeaponType();
        }
        return m_WeaponsTypeList;
    }

    /// <summary>
    /// The weapon row with that Id, or null when there is none (an id of 0 means "no weapon").
    /// </summary>
    public static DB_WeaponsType GetWeaponsTypeByIndex(int _id)
    {
        foreach (DB_WeaponsType t in GetWeaponsTypeList())
        {
            if (t.Id == _id)
            {
                return t;
            }
        }
        return null;
    }

    /// <summary>
    /// The plane type row with that Id, or null when there is none.
    /// </summary>
    public static DB_PlaneType GetPlaneTypeByID(int _id)
    {
        foreach (DB_PlaneType pt in mPlaneTypeList)
        {
            if (pt.Id == _id)
            {
                return pt;
            }
        }
        return null;
    }
}
