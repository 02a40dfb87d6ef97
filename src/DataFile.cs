using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>
/// The saved game data: whole numbers by key, written at once to a key=value text file.
/// </summary>
public class DataFile
{
    public static DataFile instance = new DataFile("savedata.txt");

    private string path;
    private Dictionary<string, int> values = new Dictionary<string, int>();

    public DataFile(string path)
    {
        this.path = path;
        if (File.Exists(path))
        {
            foreach (string[] pair in File.ReadAllLines(path).Select(l => l.Split('=')))
            {
                values[pair[0]] = int.Parse(pair[1]);
            }
        }
    }

    public int TotalCoins
    {
        get { return LoadIntValue("TotalCoins"); }
        set { SaveIntValue("TotalCoins", value); }
    }

    /// <summary>
    /// The value saved under key, 0 when unset.
    /// </summary>
    public int LoadIntValue(string key)
    {
        int value;
        values.TryGetValue(key, out value);
        return value;
    }

    public void SaveIntValue(string key, int value)
    {
        values[key] = value;
        File.WriteAllLines(path, values.Select(v => v.Key + "=" + v.Value));
    }
}
