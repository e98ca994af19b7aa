// Stand-in for the NGUI parts used: UILabel, EventDelegate, and Localization read from Resources/Localization.csv
// (first row: KEY and the language columns).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class EventDelegate {
	public delegate void Callback();
	readonly Callback callback;

	public EventDelegate(Callback call) => callback = call;

	public static void Set(List<EventDelegate> list, Callback callback) {
		list.Clear();
		list.Add(new EventDelegate(callback));
	}

	public static void Execute(List<EventDelegate> list) {
		if (list == null) return;
		foreach (var d in list.ToArray()) d.callback();
	}
}

public static class Localization {
	static readonly string[][] rows = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.csv"))
		.Where(l => l.Length > 0).Select(l => l.Split(',')).ToArray();

	public static string[] knownLanguages => rows[0].Skip(1).ToArray();
	/// <summary>
	/// A plain field here; NGUI's setter also loads the language and saves it.
	/// </summary>
	public static string language = knownLanguages[0];

	public static string Get(string key) {
		int column = Array.IndexOf(rows[0], language);
		var row = rows.FirstOrDefault(r => r[0] == key);
		return row != null && column > 0 && column < row.Length ? row[column] : key;
	}
}
