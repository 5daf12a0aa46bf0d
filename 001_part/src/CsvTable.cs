using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// A data table read once from Resources/Data/&lt;row class name&gt;.csv: the header row names the
/// row class's public fields, the first column is the int key. Cells fill int, float, bool, string,
/// enum, int[] and float[] fields (array cells split on ';'); quoted cells may hold commas, quotes
/// ("") and line breaks; other text, such as the two characters \n, stays as typed.
/// </summary>
public static class CsvTable<T> where T : class, new()
{
    private static Dictionary<int, T> rows;

    public static Dictionary<int, T> GetTable()
    {
        if (rows == null)
        {
            rows = Load();
        }
        return rows;
    }

    public static T GetRow(int id)
    {
        T row;
        GetTable().TryGetValue(id, out row);
        return row;
    }

    private static Dictionary<int, T> Load()
    {
        var table = new Dictionary<int, T>();
        string path = "Data/" + typeof(T).Name;
        TextAsset asset = Resources.Load<TextAsset>(path);
        if (asset == null)
        {
            Debug.LogError("CsvTable: no table " + path);
            return table;
        }

        List<List<string>> lines = Split(asset.text);
        if (lines.Count == 0)
        {
            return table;
        }

        List<string> header = lines[0];
        var fields = new FieldInfo[header.Count];
        for (int c = 0; c < header.Count; c++)
        {
            string name = header[c].Trim();
            fields[c] = typeof(T).GetField(name, BindingFlags.Public | BindingFlags.Instance);
            if (fields[c] == null && c > 0)
            {
                Debug.LogWarning("CsvTable: " + path + " column " + name + " has no field");
            }
        }

        for (int l = 1; l < lines.Count; l++)
        {
            List<string> cells = lines[l];
            if (cells.Count == 0 || (cells.Count == 1 && cells[0].Trim().Length == 0))
            {
                continue;
            }
            int key;
            if (!int.TryParse(cells[0].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out key))
            {
                Debug.LogError("CsvTable: " + path + " line " + (l + 1) + " has no int key");
                continue;
            }
            var row = new T();
            for (int c = 0; c < fields.Length && c < cells.Count; c++)
            {
                if (fields[c] != null)
                {
                    fields[c].SetValue(row, Convert(cells[c], fields[c].FieldType, path));
                }
            }
            table[key] = row;
        }
        return table;
    }

    private static object Convert(string cell, Type type, string path)
    {
        string text = type == typeof(string) ? cell : cell.Trim();
        if (type == typeof(string))
        {
            return text;
        }
        if (type == typeof(int[]))
        {
            string[] parts = SplitArray(text);
            var values = new int[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                values[i] = (int)Convert(parts[i], typeof(int), path);
            }
            return values;
        }
        if (type == typeof(float[]))
        {
            string[] parts = SplitArray(text);
            var values = new float[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                values[i] = (float)Convert(parts[i], typeof(float), path);
            }
            return values;
        }
        if (text.Length == 0)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
        try
        {
            if (type == typeof(int))
            {
                return int.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
            }
            if (type == typeof(float))
            {
                return float.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            if (type == typeof(bool))
            {
                return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text, true);
            }
        }
        catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException)
        {
            Debug.LogError("CsvTable: " + path + " cell '" + text + "' is not " + type.Name);
            return Activator.CreateInstance(type);
        }
        Debug.LogError("CsvTable: " + path + " has a field of unsupported type " + type.Name);
        return type.IsValueType ? Activator.CreateInstance(type) : null;
    }

    private static string[] SplitArray(string text)
    {
        if (text.Length == 0)
        {
            return new string[0];
        }
        return text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
    }

    private static List<List<string>> Split(string text)
    {
        var lines = new List<List<string>>();
        var line = new List<string>();
        var cell = new StringBuilder();
        bool quoted = false;
        bool any = false;
        int start = text.Length > 0 && text[0] == '\uFEFF' ? 1 : 0;
        for (int i = start; i < text.Length; i++)
        {
            char ch = text[i];
            if (quoted)
            {
                if (ch == '"')
                {
                    if (i + 1 < text.Length && text[i + 1] == '"')
                    {
                        cell.Append('"');
                        i++;
                    }
                    else
                    {
                        quoted = false;
                    }
                }
                else
                {
                    cell.Append(ch);
                }
                continue;
            }
            switch (ch)
            {
                case '"':
                    quoted = true;
                    any = true;
                    break;
                case ',':
                    line.Add(cell.ToString());
                    cell.Length = 0;
                    any = true;
                    break;
                case '\r':
                    break;
                case '\n':
                    if (any || cell.Length > 0)
                    {
                        line.Add(cell.ToString());
                        lines.Add(line);
                    }
                    line = new List<string>();
                    cell.Length = 0;
                    any = false;
                    break;
                default:
                    cell.Append(ch);
                    any = true;
                    break;
            }
        }
        if (any || cell.Length > 0)
        {
            line.Add(cell.ToString());
            lines.Add(line);
        }
        return lines;
    }
}
