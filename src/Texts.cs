using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Texts by key from Resources/Texts.txt, whose lines are key;english;russian.
/// </summary>
public class Texts {
	public static string[] LevelName = {
		string.Empty,
		"LEVEL_NAME_1", "LEVEL_NAME_2", "LEVEL_NAME_3", "LEVEL_NAME_4", "LEVEL_NAME_5",
		"LEVEL_NAME_6", "LEVEL_NAME_7", "LEVEL_NAME_8", "LEVEL_NAME_9", "LEVEL_NAME_10",
		"LEVEL_NAME_11", "LEVEL_NAME_12", "LEVEL_NAME_13", "LEVEL_NAME_14", "LEVEL_NAME_15",
		"LEVEL_NAME_16", "LEVEL_NAME_17", "LEVEL_NAME_18", "LEVEL_NAME_19", "LEVEL_NAME_20",
		"LEVEL_NAME_21", "LEVEL_NAME_22", "LEVEL_NAME_23", "LEVEL_NAME_24", "LEVEL_NAME_25"
	};

	private static Dictionary<string, string[]> texts;

	/// <summary>
	/// The text in "current_language": russian gives the Russian column, any other the English.
	/// An unknown key is returned as it is.
	/// </summary>
	public static string Get(string key) {
		if (texts == null) {
			texts = new Dictionary<string, string[]>();
			StringReader reader = new StringReader(((TextAsset)Resources.Load("Texts")).text);
			for (string s = reader.ReadLine(); s != null; s = reader.ReadLine()) {
				string[] row = s.Split(';');
				if (row.Length == 3) {
					texts[row[0]] = row;
				}
			}
		}
		string[] texts_row;
		if (!texts.TryGetValue(key, out texts_row)) {
			return key;
		}
		string language = PlayerPrefs.GetString("current_language", Application.systemLanguage.ToString().ToLower());
		return texts_row[language == "russian" ? 2 : 1];
	}
}
