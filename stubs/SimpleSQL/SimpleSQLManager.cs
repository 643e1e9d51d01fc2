// Replacement of SimpleSQL's SimpleSQLManager: the game's SQLite database, through sqlite-net-pcl.
using System.Collections.Generic;
using System.IO;
using SQLite;
using UnityEngine;

namespace SimpleSQL
{
	public class SimpleSQLManager : MonoBehaviour
	{
		// The SQL script that creates and fills the database the first time.
		public TextAsset databaseFile;
		// The database file's name under Application.persistentDataPath.
		public string databaseName = "game.db";

		SQLiteConnection mConnection;

		public List<T> Query<T>(string sql, params object[] args) where T : new()
		{
			return Connection.Query<T>(sql, args);
		}

		public int Execute(string sql, params object[] args)
		{
			return Connection.Execute(sql, args);
		}

		// The next Query or Execute opens the file again.
		public void Close()
		{
			if (mConnection != null)
			{
				mConnection.Close();
				mConnection = null;
			}
		}

		// Opens the file on first use; when it is absent, builds it by running the whole script.
		SQLiteConnection Connection
		{
			get
			{
				if (mConnection == null)
				{
					string path = Path.Combine(Application.persistentDataPath, databaseName);
					bool exists = File.Exists(path);
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					SQLiteConnection connection = new SQLiteConnection(path);
					if (!exists)
					{
						string error;
						int rc = SQLitePCL.raw.sqlite3_exec(connection.Handle, databaseFile.text, out error);
						if (rc != SQLitePCL.raw.SQLITE_OK)
						{
							// No half-built file is left behind to be taken for the database later.
							connection.Close();
							File.Delete(path);
							throw SQLiteException.New((SQLite3.Result)rc, "Building " + databaseName + " from its script failed: " + error);
						}
					}
					mConnection = connection;
				}
				return mConnection;
			}
		}
	}
}
