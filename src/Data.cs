using System.Collections.Generic;
using UnityEngine;


// A row, by id, of a table in Resources/Data. A key absent from the row reads empty and can be set.
public class Data
{
	private Dictionary<string, Stat> stats = new Dictionary<string, Stat>();

	public Data(string table, string id)
	{
		string[] lines = Resources.Load<TextAsset>("Data/" + table).text.Split('\n');
		string[] keys = lines[0].Trim().Split('\t');
		foreach(string line in lines)
		{
			string[] values = line.Trim().Split('\t');
			if(values[0] != id)
			{
				continue;
			}
			for(int i=0; i<values.Length; i++)
			{
				stats[keys[i]] = new Stat(values[i]);
			}
		}
	}

	public Stat GetStat(string key)
	{
		if(!stats.ContainsKey(key))
		{
			stats[key] = new Stat("");
		}
		return stats[key];
	}

	public string GetString(string key)
	{
		return GetStat(key).s;
	}

	public int GetInt(string key)
	{
		return (int)GetStat(key).x;
	}
}
