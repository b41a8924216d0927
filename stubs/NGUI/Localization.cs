// Stand-in for NGUI's Localization: the current language's table of "key = value" lines, read from Localization/<language>.txt beside the program.
using System.Collections.Generic;
using System.IO;

public class Localization {
	public static Localization instance = new Localization();
	private string language;
	private Dictionary<string, string> table = new Dictionary<string, string>();

	public string currentLanguage {
		get { return language; }
		set {
			language = value;
			table.Clear();
			string path = Path.Combine(System.AppContext.BaseDirectory, "Localization", value + ".txt");
			if(File.Exists(path)){
				foreach(string line in File.ReadAllLines(path)){
					int split = line.IndexOf('=');
					if(split > 0){
						table[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
					}
				}
			}
		}
	}

	public string Get (string key) {
		string value;
		if(table.TryGetValue(key, out value)){
			return value;
		}
		return key;
	}
}
