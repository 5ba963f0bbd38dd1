using UnityEngine;
using System.Text;

public class MD5
{
	/// <summary>
	/// Lower-case hex MD5 digest of the UTF-8 bytes of s.
	/// </summary>
	public static string create(string s)
	{
		byte[] hash = System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(s));
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < hash.Length; i++) {
			sb.Append(hash[i].ToString("x2"));
		}
		return sb.ToString();
	}
}
