/*
 * Wraps the SimpleSQLManager found on the scene's DBManager object behind a lazily created
 * singleton, and exposes table reads and progress writes. Each read selects a whole table, or one
 * filtered row, and lets SimpleSQL map columns onto the DB_ row types. Writes build UPDATE
 * statements from integer arguments and run them through Execute. The connection is looked up only
 * at construction, so Instance must first be read while the DBManager object exists. Destroy
 * closes the connection and clears the singleton, so the next Instance access looks the connection
 * up again.
 */
using System.Collections.Generic;
using UnityEngine;
using SimpleSQL;

public class DatabaseManager
{
    private SimpleSQLManager sqlManager;

    /// <summary>
    /// The constructor assigns this itself, so even a direct new DatabaseManager() replaces the
    /// shared instance.
    /// </summary>
    private static DatabaseManager mInstance;

    public DatabaseManager()
    {
        mInstance = this;
        Initialize();
    }

    public static DatabaseManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new DatabaseManager();
            }

            return mInstance;
        }
    }

    public void Initialize()
    {
        // Lookup by exact object name. If no such object exists, sqlManager is left unassigned.
        GameObject obj = GameObject.Find("DBManager");
        if (obj)
        {
            // Takes the manager held by the SimpleQuery component on that object.
            sqlManager = obj.GetComponent<SimpleQuery>().dbManager;
        }
    }

    public void Destroy()
    {
        // The singleton is cleared before closing, so a later Instance call builds a new manager
        // instead of returning this closed one.
        mInstance = null;
        Close();
        Debug.Log("DatabaseMananger close");
    }

    public SimpleSQLManager GetSqlite()
    {
        return sqlManager;
    }

    private void Close()
    {
        if (sqlManager != null)
        {
			sqlManager.Close();
			// Nulling after Close makes a repeated Destroy skip the close.
			sqlManager = null;
        }
    }

    public List<DB_Audio> GetAudio()
    {
        string Sql = "SELECT * FROM Audio";
        return sqlManager.Query<DB_Audio>(Sql);
    }

    //按照名字获取music
    public DB_Audio GetAudioByName(string name)
    {
        string Sql = "SELECT * FROM Audio WHERE AudioName = ?";
        List<DB_Audio> lDB_Audio = sqlManager.Query<DB_Audio>(Sql, name);
        // Expects at least one row with this name. With no match the list is empty and reading
        // element 0 throws ArgumentOutOfRangeException. With duplicates, the first row returned is
        // used.
        return lDB_Audio[0];
    }

    //获得天数递增信息
    public List<DB_DayRefresh> GetDayRefresh()
    {
        string Sql = "SELECT * FROM DayRefresh";
        return sqlManager.Query<DB_DayRefresh>(Sql);
    }

    public List<DB_Ship> GetAllShip()
    {
        string Sql = "SELECT * FROM Ship";
        return sqlManager.Query<DB_Ship>(Sql);
    }

    public List<DB_ShipItemLevel> GetShipItemLevel()
    {
        string Sql = "SELECT * FROM ShipItemLevel";
        return sqlManager.Query<DB_ShipItemLevel>(Sql);
    }

    public List<DB_Plane> GetAllPlane()
    {
        string Sql = "SELECT * FROM Plane";
        return sqlManager.Query<DB_Plane>(Sql);
    }

    public List<DB_PlaneItemLevel> GetPlaneItemLevel()
    {
        string Sql = "SELECT * FROM PlaneItemLevel";
        return sqlManager.Query<DB_PlaneItemLevel>(Sql);
    }

    public List<DB_Level> GetLevel()
    {
        string Sql = "SELECT * FROM Level";
        return sqlManager.Query<DB_Level>(Sql);
    }

    public List<DB_Checkpoint> GetCheckpoint()
    {
        string Sql = "SELECT * FROM CHECKPOINT";
        return sqlManager.Query<DB_Checkpoint>(Sql);
    }

    public List<DB_CheckpointControl> GetCheckpointControl()
    {
        string Sql = "SELECT * FROM CHECKPOINTCONTROL";
        return sqlManager.Query<DB_CheckpointControl>(Sql);
    }

    public List<DB_WeaponsType> GetWeaponType()
    {
        string Sql = "SELECT * FROM WEAPONTYPE";
        return sqlManager.Query<DB_WeaponsType>(Sql);
    }

    public List<DB_PlaneType> GetPlaneType()
    {
        string Sql = "SELECT * FROM PLANETYPE";
        return sqlManager.Query<DB_PlaneType>(Sql);
    }

    public List<DB_PlayerLevel> GetPlayerLevel()
    {
        string Sql = "SELECT * FROM PLAYERLEVEL";
        return sqlManager.Query<DB_PlayerLevel>(Sql);
    }

    public void UpdateLevel(int star,int level)
    {
        // Only raises Finish, so the row keeps its best star count. With star 2 and level 5, row 5
        // holding 1 becomes 2, while a row holding 3 stays 3.
        string Sql = "Update Level Set Finish = " + star.ToString() + " Where Finish < " + star.ToString() + " AND Id = " + level.ToString();
        sqlManager.Execute(Sql);
        //解锁
        //先更新解锁再加1
        string Sql1 = "Update Level Set Finish = 0 Where Finish = -1 AND Id = " + (level+1).ToString();
        // Unlocks the row with the next Id, changing Finish only from -1 to 0. Level 5 turns row 6
        // from -1 to 0 and leaves an already played row 6 alone. It runs even when the first
        // statement changed nothing.
        sqlManager.Execute(Sql1);
    }

    //获得最大完成关卡
    public int GetMaxFinishLevel()
    {
        // Takes the highest Id with at least one star, and returns 0 when no row has Finish above
        // 0.
        string Sql = "Select * From Level Where Finish > 0 Order By Id Desc Limit 1";
        List<DB_Level> Data = sqlManager.Query<DB_Level>(Sql);
        if (Data.Count > 0)
        {
            return Data[0].Id;
        }
        return 0;
    }

    //解锁全关
    public void OpenAllLevel()
    {
        // Every negative Finish becomes 0, and rows already at 0 or above are untouched.
        string Sql = "Update Level Set Finish = 0 WHERE Finish < 0";
        sqlManager.Execute(Sql);
    }
    //以1星解锁全关
    public void OpenAllLevel1()
    {
        // Unlike OpenAllLevel, this also lifts rows at 0 to 1.
        string Sql = "Update Level Set Finish = 1 WHERE Finish < 1";
        sqlManager.Execute(Sql);
    }

    public void UpdateSql(string sql)
    {
        // Runs the given text as is; MainLogic.UpdateSql passes statements cut from a label's
        // text.
        sqlManager.Execute(sql);
    }

    /// <summary>
    /// The index picks the stat: 1 armor, 2 speed, 3 damage, 4 reload. Each call raises that level
    /// column by one on the ship row with this id.
    /// </summary>
    public void ShipItemLevelUp(int id, int index)
    {
        string Sql = string.Empty;
        if (index == 1)
        {
            Sql = "Update ship Set ArmorLevel = ArmorLevel + 1 Where shipid = " + id.ToString();
        }
        else if (index == 2)
        {
            Sql = "Update ship Set SpeedLevel = SpeedLevel + 1 Where shipid = " + id.ToString();
        }
        else if (index == 3)
        {
            Sql = "Update ship Set DamageLevel = DamageLevel + 1 Where shipid = " + id.ToString();
        }
        else if (index == 4)
        {
            Sql = "Update ship Set ReloadLevel = ReloadLevel + 1 Where shipid = " + id.ToString();
        }
        sqlManager.Execute(Sql);
    }

    /// <summary>
    /// Uses the same index scheme as ShipItemLevelUp, applied to the Plane row whose planeid
    /// matches.
    /// </summary>
    public void PlaneItemLevelUp(int id, int index)
    {
        string Sql = string.Empty;
        if (index == 1)
        {
            Sql = "Update Plane Set ArmorLevel = ArmorLevel + 1 Where planeid = " + id.ToString();
        }
        else if (index == 2)
        {
            Sql = "Update Plane Set SpeedLevel = SpeedLevel + 1 Where planeid = " + id.ToString();
        }
        else if (index == 3)
        {
            Sql = "Update Plane Set DamageLevel = DamageLevel + 1 Where planeid = " + id.ToString();
        }
        else if (index == 4)
        {
            Sql = "Update Plane Set ReloadLevel = ReloadLevel + 1 Where planeid = " + id.ToString();
        }
        sqlManager.Execute(Sql);
    }
}
