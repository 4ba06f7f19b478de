// Stand-in of NGUI's Localization: the columns of Resources/Localization.txt (CSV, first row KEY,Language...).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Localization
{
	private static string current = "";
	private static Dictionary<string, string> texts = new Dictionary<string, string>();

	// Setting it loads that column and tells every active object through OnLocalize.
	public static string language
	{
		get { return current; }
		set
		{
			current = value;
			List<string[]> rows = ReadCsv(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.txt")));
			int column = Array.IndexOf(rows[0], value);
			texts = rows.Skip(1).Where(r => column > 0 && r.Length > column).ToDictionary(r => r[0], r => r[column]);
			foreach (GameObject root in Host.roots.ToList())
				if (root.activeInHierarchy) root.BroadcastMessage("OnLocalize");
		}
	}

	// The key itself when there is no text for it.
	public static string Get(string key)
	{
		return texts.TryGetValue(key, out string text) ? text : key;
	}

	private static List<string[]> ReadCsv(string csv)
	{
		var rows = new List<string[]>();
		var row = new List<string>();
		var field = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < csv.Length; i++)
		{
			char c = csv[i];
			if (quoted)
			{
				if (c != '"') field.Append(c);
				else if (i + 1 < csv.Length && csv[i + 1] == '"') field.Append(csv[++i]);
				else quoted = false;
			}
			else if (c == '"') quoted = true;
			else if (c == ',' || c == '\n')
			{
				row.Add(field.ToString());
				field.Clear();
				if (c == '\n')
				{
					rows.Add(row.ToArray());
					row = new List<string>();
				}
			}
			else if (c != '\r') field.Append(c);
		}
		if (field.Length > 0 || row.Count > 0) rows.Add(row.Append(field.ToString()).ToArray());
		return rows;
	}
}
