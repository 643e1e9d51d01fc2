using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Static shop data: the player's coins, the Plane and PlaneItemLevel rows, and the plane the shop
/// is looking at. GetPlaneById makes a plane current; the item calls below read that plane.
/// </summary>
public class UIShopData {

	static Dictionary<int, DB_Plane> m_PlaneList = new Dictionary<int, DB_Plane>();
	static List<DB_PlaneItemLevel> m_PlaneItemLevel = new List<DB_PlaneItemLevel>();
	static DB_Plane m_plane;

	/// <summary>
	/// Lowest and highest plane ids the shop shows (ids up to 10).
	/// </summary>
	public static int mPlaneMinId;
	public static int mPlaneMaxId;

	/// <summary>
	/// Coins are kept in PlayerPrefs, so every change is saved at once.
	/// </summary>
	public static int Money
	{
		get { return PlayerPrefs.GetInt("Money"); }
		set { PlayerPrefs.SetInt("Money", value); }
	}

	/// <summary>
	/// Reloads the rows, so upgrades written to the database show up. The current plane is looked
	/// up again by its id.
	/// </summary>
	public static void Init()
	{
		m_PlaneList.Clear();
		List<DB_Plane> list = DatabaseManager.Instance.GetAllPlane();
		mPlaneMinId = 0;
		mPlaneMaxId = 0;
		foreach(DB_Plane dr in list)
		{
			if (!m_PlaneList.ContainsKey(dr.PlaneId))
			{
				m_PlaneList.Add(dr.PlaneId, dr);
			}
			// Ids above 10 are enemy planes and never shown in the shop.
			if (dr.PlaneId <= 10)
			{
				if (mPlaneMinId == 0 || dr.PlaneId < mPlaneMinId)
				{
					mPlaneMinId = dr.PlaneId;
				}
				if (dr.PlaneId > mPlaneMaxId)
				{
					mPlaneMaxId = dr.PlaneId;
				}
			}
		}
		m_PlaneItemLevel = DatabaseManager.Instance.GetPlaneItemLevel();
		if (m_plane != null && m_PlaneList.ContainsKey(m_plane.PlaneId))
		{
			m_plane = m_PlaneList[m_plane.PlaneId];
		}
	}

	static void CheckInit()
	{
		if (m_PlaneList.Count == 0)
		{
			Init();
		}
	}

	/// <summary>
	/// Every plane starts not owned; the PlayerPrefs key is the plane id.
	/// </summary>
	public static void InitAllShipBuyFlag()
	{
		CheckInit();
		foreach(DB_Plane dr in m_PlaneList.Values)
		{
			PlayerPrefs.SetInt(dr.PlaneId.ToString(), 0);
		}
	}

	/// <summary>
	/// Keyed by PlaneId in table order.
	/// </summary>
	public static Dictionary<int, DB_Plane> GetAllPlane()
	{
		CheckInit();
		return m_PlaneList;
	}

	public static DB_Plane GetPlaneById(int id)
	{
		CheckInit();
		m_plane = m_PlaneList[id];
		return m_plane;
	}

	/// <summary>
	/// index 1 armor, 2 speed, 3 damage, 4 reload; other values give 0.
	/// </summary>
	static int GetItemLevel(DB_Plane plane, int index)
	{
		switch(index)
		{
			case 1:
				return plane.ArmorLevel;
			case 2:
				return plane.SpeedLevel;
			case 3:
				return plane.DamageLevel;
			case 4:
				return plane.ReloadLevel;
		}
		return 0;
	}

	static DB_PlaneItemLevel GetItemRow(int planeId, int level)
	{
		foreach(DB_PlaneItemLevel dr in m_PlaneItemLevel)
		{
			if (dr.PlaneId == planeId && dr.ItemLevel == level)
			{
				return dr;
			}
		}
		return null;
	}

	/// <summary>
	/// Price of buying the level after the plane's current one; 0 when there is none (MAX).
	/// </summary>
	static int GetItemPrice(DB_Plane plane, int index)
	{
		DB_PlaneItemLevel dr = GetItemRow(plane.PlaneId, GetItemLevel(plane, index) + 1);
		if (dr == null)
		{
			return 0;
		}
		switch(index)
		{
			case 1:
				return dr.ArmorPrice;
			case 2:
				return dr.SpeedPrice;
			case 3:
				return dr.DamagePrice;
			case 4:
				return dr.ReloadPrice;
		}
		return 0;
	}

	public static int GetPlaneItemLevel(int index)
	{
		return GetItemLevel(m_plane, index);
	}

	/// <summary>
	/// The stat's multiplier at the current plane's level; 1 at level 0 or with no row.
	/// </summary>
	public static float GetPlaneItemValueF(int index)
	{
		DB_PlaneItemLevel dr = GetItemRow(m_plane.PlaneId, GetItemLevel(m_plane, index));
		if (dr == null)
		{
			return 1f;
		}
		switch(index)
		{
			case 1:
				return dr.Armor;
			case 2:
				return dr.Speed;
			case 3:
				return dr.Damage;
			case 4:
				return dr.Reload;
		}
		return 1f;
	}

	public static int GetPlaneItemPrice(int index)
	{
		return GetItemPrice(m_plane, index);
	}

	/// <summary>
	/// Refused at MAX or when coins are short; otherwise pays, raises the level in the database
	/// and reloads the rows.
	/// </summary>
	public static bool PlaneItemLevelUp(int id, int index)
	{
		CheckInit();
		int price = GetItemPrice(m_PlaneList[id], index);
		if (price == 0 || Money < price)
		{
			return false;
		}
		Money -= price;
		DatabaseManager.Instance.PlaneItemLevelUp(id, index);
		Init();
		return true;
	}

	/// <summary>
	/// Pays the plane's price and marks it owned; refused when coins are short.
	/// </summary>
	public static bool BuyShip(int id)
	{
		CheckInit();
		int price = m_PlaneList[id].Price;
		if (Money < price)
		{
			return false;
		}
		Money -= price;
		PlayerPrefs.SetInt(id.ToString(), 1);
		return true;
	}

	/// <summary>
	/// The levels whose first clear unlocks a shop plane.
	/// </summary>
	public static List<int> GetLevelUnLockPlane()
	{
		CheckInit();
		List<int> list = new List<int>();
		foreach(DB_Plane dr in m_PlaneList.Values)
		{
			if (dr.PlaneId <= 10 && dr.Level > 0 && !list.Contains(dr.Level))
			{
				list.Add(dr.Level);
			}
		}
		return list;
	}

	/// <summary>
	/// The levels whose first clear opens an upgrade level.
	/// </summary>
	public static List<int> GetLevelUpLevel()
	{
		CheckInit();
		List<int> list = new List<int>();
		foreach(DB_PlaneItemLevel dr in m_PlaneItemLevel)
		{
			if (dr.OpenLevel > 0 && !list.Contains(dr.OpenLevel))
			{
				list.Add(dr.OpenLevel);
			}
		}
		return list;
	}
}
