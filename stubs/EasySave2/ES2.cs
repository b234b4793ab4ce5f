// Stands in for Easy Save 2 (ES2, ES2Settings): each identifier is a file in Application.persistentDataPath
// holding one "tag<TAB>value" line per tag.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each Save rereads the identifier's whole file, sets one tag and rewrites every line, while Load
/// turns the stored text back into T with Convert.ChangeType in the invariant culture.
/// </summary>
public class ES2Settings
{
    public enum SaveLocation { File }

    public SaveLocation saveLocation = SaveLocation.File;
    public string tag = "";
}

public static class ES2
{
    public static bool Exists(string identifier, ES2Settings settings) => Read(identifier).ContainsKey(settings.tag);

    public static T Load<T>(string identifier, ES2Settings settings)
    {
        if (!Read(identifier).TryGetValue(settings.tag, out var text))
            throw new Exception("Easy Save: no data with tag \"" + settings.tag + "\" in \"" + identifier + "\".");
        return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
    }

    // Writes the value under the settings' tag, keeping the file's other tags.
    public static void Save<T>(T value, string identifier, ES2Settings settings)
    {
        var entries = Read(identifier);
        entries[settings.tag] = Convert.ToString(value, CultureInfo.InvariantCulture);
        File.WriteAllLines(PathOf(identifier), entries.Select(e => e.Key + "\t" + e.Value));
    }

    static string PathOf(string identifier) => Path.Combine(Application.persistentDataPath, identifier);

    static Dictionary<string, string> Read(string identifier)
    {
        var entries = new Dictionary<string, string>();
        if (File.Exists(PathOf(identifier)))
            foreach (var line in File.ReadAllLines(PathOf(identifier)))
            {
                int tab = line.IndexOf('\t');
                if (tab >= 0) entries[line.Substring(0, tab)] = line.Substring(tab + 1);
            }
        return entries;
    }
}
