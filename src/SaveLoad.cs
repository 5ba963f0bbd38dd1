using UnityEngine;
using System.IO;

/// <summary>
/// Keeps the last battle text (input or script) in str and writes it to a file under
/// Application.persistentDataPath; M_Battle.replay runs str again.
/// </summary>
public class SaveLoad
{
	public static string str;

	public static void Save()
	{
		Save("DTS.txt");
	}

	public static void Save(string file)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(Path.Combine(Application.persistentDataPath, file), str);
	}
}
