// Stand-in for INI Parser (Unity Asset Store .ini reader): the INIParser class; the parsing is handed to ini-parser-netstandard. Not the asset's code.
using System.Globalization;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using IniParser.Model;
using IniParser.Model.Configuration;
using IniParser.Parser;

public class INIParser
{
    IniData data = new IniData();

    // A missing file gives empty data: every ReadValue then returns its default.
    public void Open(string path)
    {
        data = new IniData();
        if (!File.Exists(path)) return;
        var cfg = new IniParserConfiguration
        {
            AllowDuplicateKeys = true, OverrideDuplicateKeys = true, AllowDuplicateSections = true,
            ThrowExceptionsOnError = false
        };
        // lines that are neither a section, a key=value nor a ';' comment are skipped (one bad line would lose the file)
        var linhas = new List<string>();
        foreach (string l in File.ReadAllLines(path))
        {
            string t = l.Trim();
            Match secao = Regex.Match(t, @"^\[[^\]]+\]");
            if (secao.Success) linhas.Add(secao.Value);
            else if (t.Length == 0 || t.StartsWith(";") || Regex.IsMatch(t, @"^[^=\[;#\s][^=]*=")) linhas.Add(t);
        }
        string texto = string.Join("\n", linhas);
        data = new IniDataParser(cfg).Parse(texto) ?? new IniData();
    }

    public void Close() { data = new IniData(); }

    public bool IsSectionExists(string section) { return section != null && data.Sections.ContainsSection(section); }

    string Valor(string section, string key)
    {
        if (section == null || key == null || !data.Sections.ContainsSection(section)) return null;
        KeyDataCollection keys = data.Sections[section];
        return keys.ContainsKey(key) ? keys[key] : null;
    }

    public string ReadValue(string section, string key, string defaultValue)
    {
        return Valor(section, key) ?? defaultValue;
    }

    public int ReadValue(string section, string key, int defaultValue)
    {
        return int.TryParse(Valor(section, key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defaultValue;
    }

    public double ReadValue(string section, string key, double defaultValue)
    {
        return double.TryParse(Valor(section, key), NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : defaultValue;
    }

    public float ReadValue(string section, string key, float defaultValue)
    {
        return float.TryParse(Valor(section, key), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : defaultValue;
    }

    public bool ReadValue(string section, string key, bool defaultValue)
    {
        string s = Valor(section, key);
        if (s == "1") return true;
        if (s == "0") return false;
        return bool.TryParse(s, out bool v) ? v : defaultValue;
    }
}
