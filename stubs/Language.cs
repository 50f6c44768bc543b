// Stand-in for the localisation kit (Language, LanguageCode), an outside package: a string table per
// language in Resources/Languages/<language>.txt, one KEY=text a line ("\n" for a line break), and
// each language's assets in Resources/Languages/Assets/<language>/<name>.
using System.Collections.Generic;
using UnityEngine;

public enum LanguageCode
{
	English,
	German
}

public static class Language
{
	/// <summary>Set once the player has picked a language.</summary>
	public static bool Selected;

	private static LanguageCode current = LanguageCode.English;
	private static Dictionary<string, string> strings;

	public static string Get(string key)
	{
		if (strings == null)
		{
			strings = new Dictionary<string, string>();
			TextAsset table = (TextAsset)Resources.Load("Languages/" + current, typeof(TextAsset));
			foreach (string line in table.text.TrimStart('\uFEFF').Split('\n'))
				if (line.Contains("="))
					strings[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim().Replace("\\n", "\n");
		}
		return strings.TryGetValue(key, out string text) ? text : key;
	}

	public static Object GetAsset(string name)
	{
		return Resources.Load("Languages/Assets/" + current + "/" + name);
	}

	public static void SwitchLanguage(LanguageCode code)
	{
		current = code;
		strings = null;
	}

	public static void SwitchLanguage(string code)
	{
		SwitchLanguage((LanguageCode)System.Enum.Parse(typeof(LanguageCode), code));
	}

	public static LanguageCode CurrentLanguage()
	{
		return current;
	}

	public static string[] GetLanguages()
	{
		return System.Enum.GetNames(typeof(LanguageCode));
	}
}
