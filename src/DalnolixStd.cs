/*
 * Splits s at every whole sep, keeping empty pieces: "a,,b" on "," gives three.
 */
using UnityEngine;
using System.Collections.Generic;

public class DalnolixStd
{
	public static List<string> string_split(string s, string sep)
	{
		return new List<string>(s.Split(new string[]{sep}, System.StringSplitOptions.None));
	}
}
