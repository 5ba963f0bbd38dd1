// Stand-in for the SQLite wrapper plug-in (SQLiteDB, SQLiteQuery), handing on to Microsoft.Data.Sqlite.
using System.Collections.Generic;
using System.Text;
using Microsoft.Data.Sqlite;
using SimpleJSON;

public class SQLiteDB {
	internal SqliteConnection conn;

	// path: a file, ":memory:", or a full connection string such as "Data Source=x;Mode=Memory;Cache=Shared".
	public void Open (string path) {
		conn = new SqliteConnection(path.Contains("=") ? path : "Data Source=" + path);
		conn.Open();
	}

	// Runs a script of statements (e.g. the text of gamedata.sql).
	public void Exec (string sql) {
		using (SqliteCommand cmd = conn.CreateCommand()) {
			cmd.CommandText = sql;
			cmd.ExecuteNonQuery();
		}
	}
}

// All rows are read at the first Step, so no statement stays open on the connection.
public class SQLiteQuery {
	SQLiteDB db;
	string sql;
	List<string> binds = new List<string>();
	string[] cols;
	List<string[]> rows;
	int pos = -1;

	public SQLiteQuery (SQLiteDB db, string sql) { this.db = db; this.sql = sql; }

	public void Bind (string value) { binds.Add(value); }

	void Load () {
		using (SqliteCommand cmd = db.conn.CreateCommand()) {
			// `?` placeholders (outside quotes) become @p1, @p2... in order.
			StringBuilder sb = new StringBuilder();
			char quote = '\0';
			foreach (char c in sql) {
				if (quote == '\0' && c == '?') {
					cmd.Parameters.AddWithValue("@p" + (cmd.Parameters.Count + 1), binds[cmd.Parameters.Count]);
					sb.Append("@p" + cmd.Parameters.Count);
					continue;
				}
				if (quote == '\0' && (c == '\'' || c == '"')) quote = c; else if (c == quote) quote = '\0';
				sb.Append(c);
			}
			cmd.CommandText = sb.ToString();
			rows = new List<string[]>();
			using (SqliteDataReader r = cmd.ExecuteReader()) {
				cols = new string[r.FieldCount];
				for (int i = 0; i < cols.Length; i++) cols[i] = r.GetName(i);
				while (r.Read()) {
					string[] row = new string[cols.Length];
					for (int i = 0; i < cols.Length; i++) row[i] = r.IsDBNull(i) ? "" : r.GetString(i);
					rows.Add(row);
				}
			}
		}
	}

	public bool Step () {
		if (rows == null) Load();
		return ++pos < rows.Count;
	}

	// An unknown column throws, as no caller reads one.
	public string GetString (string col) { return rows[pos][System.Array.IndexOf(cols, col)]; }
	public int GetInteger (string col) { return new JSONData(GetString(col)).AsInt; }
	public float GetFloat (string col) { return new JSONData(GetString(col)).AsFloat; }

	public JSONNode GetOneData () { return Row(pos); }

	public JSONNode GetAllData () {
		if (rows == null) Load();
		JSONArray all = new JSONArray();
		for (int i = pos < 0 ? 0 : pos; i < rows.Count; i++) all.Add(Row(i));
		return all;
	}

	JSONClass Row (int i) {
		JSONClass row = new JSONClass();
		for (int c = 0; c < cols.Length; c++) row[cols[c]] = rows[i][c];
		return row;
	}

	public void Release () { rows = new List<string[]>(); }
}
