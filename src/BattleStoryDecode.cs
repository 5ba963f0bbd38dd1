using System.Collections.Generic;

/// <summary>
/// 剧情编译机: turns the story lines of sg_story into "dialog" script lines. A fight's stories are named
/// "<point>_<round>_start", "<point>_<round>_<fight round>" and "<point>_<round>_win"; "$name$" in a line
/// is the player's name.
/// </summary>
public class BattleStoryDecode {

	public string PointId;
	public int NowRound;
	public ConnDB ConnDBInc;
	public string HeroName;

	public string DTSstr = string.Empty;
	public string StartStr = string.Empty;
	public string WinStr = string.Empty;
	public Dictionary<string, string> EndStoryMap = new Dictionary<string, string>();

	/// <summary>
	/// The stories of the point's current round.
	/// </summary>
	public void run() {
		string head = PointId + "_" + NowRound + "_";
		SQLiteQuery qr = query("story_id GLOB ?", head + "*");
		while (qr.Step()) {
			string key = qr.GetString("story_id").Substring(head.Length);
			if (key == "start") {
				StartStr += dialog(qr);
			}
			else if (key == "win") {
				WinStr += dialog(qr);
			}
			else {
				EndStoryMap[key] = (EndStoryMap.ContainsKey(key) ? EndStoryMap[key] : string.Empty) + dialog(qr);
			}
		}
		qr.Release();
	}

	/// <summary>
	/// One whole story, into DTSstr.
	/// </summary>
	public void run(string _StoryId) {
		SQLiteQuery qr = query("story_id = ?", _StoryId);
		while (qr.Step()) {
			DTSstr += dialog(qr);
		}
		qr.Release();
	}

	private SQLiteQuery query(string _condition, string _value) {
		SQLiteQuery qr = new SQLiteQuery(ConnDBInc.DB, "SELECT * FROM sg_story WHERE " + _condition + " ORDER BY id");
		qr.Bind(_value);
		return qr;
	}

	private string dialog(SQLiteQuery _qr) {
		return "dialog \"" + _qr.GetString("head") + "\" \"" + _qr.GetString("name").Replace("$name$", HeroName)
			+ "\" \"" + _qr.GetString("content").Replace("$name$", HeroName) + "\";\n";
	}
}
