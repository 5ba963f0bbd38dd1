using UnityEngine;
using System.IO;

/// <summary>
/// The game-data database (sg_* tables), built in memory from StreamingAssets/gamedata.sql.
/// </summary>
public class ConnDB {
	public static ConnDB ins;

	public SQLiteDB DB;

	public ConnDB() {
		ins = this;
		DB = new SQLiteDB();
		DB.Open(":memory:");
		DB.Exec(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "gamedata.sql")));
	}
}
