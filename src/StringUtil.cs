using UnityEngine;

public class StringUtil
{
	/// <summary>
	/// Seconds as "hh:mm:ss", e.g. 3725 gives "01:02:05".
	/// </summary>
	public static string getFormatTime(int seconds)
	{
		return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
	}

	/// <summary>
	/// Splits "a|b,c|d" into the rows {a,b} and {c,d}; null or empty text gives no rows.
	/// </summary>
	public static string[][] str2Array(string s)
	{
		if (string.IsNullOrEmpty(s)) {
			return new string[0][];
		}
		string[] rows = s.Split(',');
		string[][] result = new string[rows.Length][];
		for (int i = 0; i < rows.Length; i++) {
			result[i] = rows[i].Split('|');
		}
		return result;
	}
}
