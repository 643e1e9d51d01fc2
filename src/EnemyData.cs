using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The level being played and its enemy waves, shared between level select and the battle.
/// </summary>
public class EnemyData {

	/// <summary>
	/// Level Id chosen in level select.
	/// </summary>
	public static int Level = 1;
	/// <summary>
	/// Enemies of the whole level, summed over its waves by NewEnemy.
	/// </summary>
	public static int EnemyCount = 0;

	static List<DB_DayRefresh> m_DayRefresh = new List<DB_DayRefresh>();

	/// <summary>
	/// Keeps the DayRefresh rows whose Day is the current Level, in table order.
	/// </summary>
	public static void InitDayRefrensh()
	{
		m_DayRefresh.Clear();
		List<DB_DayRefresh> list = DatabaseManager.Instance.GetDayRefresh();
		foreach(DB_DayRefresh dr in list)
		{
			if(dr.Day==Level)
			{
				m_DayRefresh.Add(dr);
			}
		}
	}

	public static List<DB_DayRefresh> GetDayRefresh()
	{
		return m_DayRefresh;
	}
}
