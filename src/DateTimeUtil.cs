using UnityEngine;

public class DateTimeUtil
{
	/// <summary>
	/// Unix seconds as the server's local time (UTC+8), "yyyy-MM-dd HH:mm".
	/// </summary>
	public static string time_to_string_e8(double seconds)
	{
		return new System.DateTime(1970, 1, 1, 8, 0, 0).AddSeconds(seconds).ToString("yyyy-MM-dd HH:mm", System.Globalization.CultureInfo.InvariantCulture);
	}
}
