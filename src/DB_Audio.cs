/*
 * Row type for the Audio table. DatabaseManager reads the whole table or looks up one row by
 * AudioName, and each property takes the column of the same name.
 */
using System;
using UnityEngine;

using SimpleSQL;

/// <summary>
/// 播放音乐数据库
/// </summary>
public class DB_Audio
{
    public DB_Audio()
    {

    }

    public int ID
    {
        get;
        set;
    }
    public int Type
    {
        get;
        set;
    }
    public string AudioName
    {
        get;
        set;
    }
    public string Path
    {
        get;
        set;
    }
}
