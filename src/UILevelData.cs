/*
 * Keeps static tables of level rows and daily refresh rows loaded from DatabaseManager. It also
 * stores per-level progress in PlayerPrefs under keys Level{Id}: -1 means locked, 0 means unlocked
 * with no stars, and 1 to 3 are the stars earned. Init must run before lookups such as
 * GetLevelById, which index the cache directly; GetMaxFinish, OpenAllLevel and InitAllLevel call
 * Init themselves.
 */
using UnityEngine;
using  System.Collections.Generic;

public class UILevelData{

	static Dictionary<int, DB_Level> m_LevelList = new Dictionary<int, DB_Level>();
	static Dictionary<int, DB_DayRefresh> m_DayRefresh = new Dictionary<int,DB_DayRefresh>();
	// Use this for initialization
 	public static void Init()
	{
		InitLevel();
		InitDayRefresh();
	}
	static void InitLevel()
	{
		m_LevelList.Clear();
		List<DB_Level> list = DatabaseManager.Instance.GetLevel();
		foreach(DB_Level dr in list)
		{
			// A row with a repeated Id is skipped, so the first one read wins.
			if (!m_LevelList.ContainsKey(dr.Id))
			{
				m_LevelList.Add(dr.Id, dr);			
			}
		}
	}
	static void InitDayRefresh()
	{
		m_DayRefresh.Clear();
		List<DB_DayRefresh> list = DatabaseManager.Instance.GetDayRefresh();
		foreach(DB_DayRefresh dr in list)
		{
			if (!m_DayRefresh.ContainsKey(dr.Id))
			{
				m_DayRefresh.Add(dr.Id, dr);			
			}
		}
	}
    public static List<DB_Level> GetLevelByStage(int stage)
    {
		List<DB_Level> dblist = new List<DB_Level>();

		foreach(DB_Level row in m_LevelList.Values)
		{
			if(stage==row.LevelId)
			{
				dblist.Add(row);
			}
		}
		return dblist;
	}

    public static DB_Level GetLevelById(int Level)
    {
		// Uses the dictionary indexer, so an Id that was not loaded throws KeyNotFoundException.
		return m_LevelList[Level];
	}
	public static int GetStageProcess(int stage)
	{
		int count = 0;
		List<DB_Level> dblist = GetLevelByStage(stage);
		foreach(DB_Level row in dblist)
		{
			int star = UILevelData.GetLevelStar(row.Id);
			if(star>0)
			{
				count+=star;
			}
		}
		// Returns the percentage of the stage's maximum stars, truncated. For example, 21 levels
		// holding 30 stars give 30 / 63 * 100 = 47.6, returned as 47.
		return (int)(count/(dblist.Count*3f)*100f);
	}
    public static int GetLevelMoney(int Level)
    {
		return m_LevelList[Level].RewardMoney;
	}
	
    public static int GetLevelReplayMoney(int Level)
    {
		return m_LevelList[Level].ReplayMoney;
	}
	
 	public static void InitLevelStar()
	{
		// Resets the fixed keys Level1 to Level120, not the loaded rows, then unlocks the first
		// level.
		for(int i=1;i<121;i++)
		{
			PlayerPrefs.SetInt("Level"+i.ToString(),-1);
		}	
		PlayerPrefs.SetInt("Level1",0);
	}
	public static int GetMaxFinish()
	{
		Init();
		int maxFinish = 0;
		foreach(DB_Level row in m_LevelList.Values)
		{
			// Returns one less than the Id of the first unlocked but unplayed level met while
			// enumerating; if Level6 holds 0, the result is 5.
			if(PlayerPrefs.GetInt("Level"+row.Id)==0)
			{
				return row.Id-1;
			}		
		}
	 	// Reached only when no level holds 0. It reads the key whose Id equals the row count and
	 	// returns that count only if the level has stars, otherwise 0.
	 	if(PlayerPrefs.GetInt("Level"+m_LevelList.Count.ToString())>0)
		{
			maxFinish = m_LevelList.Count;
		}
		return maxFinish;
	}
	public static void OpenAllLevel()
	{
		Init();
		foreach(DB_Level row in m_LevelList.Values)
		{
			PlayerPrefs.SetInt("Level"+row.Id.ToString(),1);
		}	
	}
	public static float GetLevelAddition(int Level)
	{
		// A BattleShip value of 1 to 10 picks that Plane column; any other value gives 1,
		// including the 0 read for a missing key.
		int battleShip = PlayerPrefs.GetInt("BattleShip");
		DB_Level dr = m_LevelList[Level];
		switch(battleShip)
		{
			case 1:
			{
				return dr.Plane1;
			}
			case 2:
			{
				return dr.Plane2;
			}
			case 3:
			{
				return dr.Plane3;
			}
			case 4:
			{
				return dr.Plane4;
			}
			case 5:
			{
				return dr.Plane5;
			}
			case 6:
			{
				return dr.Plane6;
			}
			case 7:
			{
				return dr.Plane7;
			}
			case 8:
			{
				return dr.Plane8;
			}
			case 9:
			{
				return dr.Plane9;
			}
			case 10:
			{
				return dr.Plane10;
			}
			default:
			{
				return 1;
			}
		}
		
	}
	
	public static void InitAllLevel()
	{

		Init();
		foreach(DB_Level row in m_LevelList.Values)
		{
			PlayerPrefs.SetInt("Level"+row.Id.ToString(),-1);
		}	
		PlayerPrefs.SetInt("Level1",0);
		PlayerPrefs.SetInt("ArmorLevel",0);
		PlayerPrefs.SetInt("SpeedLevel",0);
		PlayerPrefs.SetInt("DamageLevel",0);
		PlayerPrefs.SetInt("ReloadLevel",0);
	}
	public static  int GetLevelStar(int Level)
	{
		return PlayerPrefs.GetInt("Level"+Level.ToString());
	}
    public static void UpdateLevel(int star)
    {
		int starlevel = PlayerPrefs.GetInt("Level"+EnemyData.Level.ToString());
		// Keeps the best result: a lower star count never overwrites a higher one.
		if(starlevel<star)
		PlayerPrefs.SetInt("Level"+EnemyData.Level.ToString(),star);
		int nextstar = PlayerPrefs.GetInt("Level"+(EnemyData.Level+1).ToString());
		// Unlocks the next level only if it is locked; a missing key reads as 0 and is left unset.
		if(nextstar<0)
		PlayerPrefs.SetInt("Level"+(EnemyData.Level+1).ToString(),0);
	}
}
