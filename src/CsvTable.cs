/*
 * Loads a typed lookup table from a CSV text asset on first use and caches it for each T. GetTable
 * splits the text into lines, takes field names from the header, and fills a new T for each data
 * line by reflection through Parse. Each row is keyed by its first cell read as an int. GetRow
 * looks up that cache and returns null for an absent key.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// A table read once from Resources/Data/&lt;T's name&gt;.csv: the header names T's fields, the first
/// column is the key; int[] and float[] cells are split on ';', quoted cells may hold commas.
/// </summary>
public static class CsvTable<T> where T : class, new()
{
    /// <summary>
    /// Each row class gets its own cache because static fields are separate for each closed generic
    /// type.
    /// </summary>
    private static Dictionary<int, T> rows;

    public static Dictionary<int, T> GetTable()
    {
        if (rows == null)
        {
            rows = new Dictionary<int, T>();
            string[] lines = Resources.Load<TextAsset>("Data/" + typeof(T).Name).text.Split('\n');
            List<string> header = Cells(lines[0]);
            for (int l = 1; l < lines.Length; l++)
            {
                List<string> cells = Cells(lines[l]);
                // Skips lines whose first cell is empty, such as the one after a trailing newline.
                if (cells[0].Length == 0)
                {
                    continue;
                }
                T row = new T();
                for (int c = 0; c < cells.Count; c++)
                {
                    // Columns whose header names no public field of T are skipped.
                    FieldInfo field = typeof(T).GetField(header[c]);
                    if (field != null)
                    {
                        field.SetValue(row, Parse(cells[c], field.FieldType));
                    }
                }
                // A repeated key keeps the later line.
                rows[int.Parse(cells[0])] = row;
            }
        }
        return rows;
    }

    public static T GetRow(int id)
    {
        T row;
        GetTable().TryGetValue(id, out row);
        return row;
    }

    private static List<string> Cells(string line)
    {
        List<string> cells = new List<string>();
        StringBuilder cell = new StringBuilder();
        bool quoted = false;
        foreach (char ch in line.TrimEnd('\r'))
        {
            if (ch == '"')
            {
                // Quotes only switch comma splitting and are dropped, so "a,b" yields a,b.
                quoted = !quoted;
            }
            else if (ch == ',' && !quoted)
            {
                cells.Add(cell.ToString());
                cell.Length = 0;
            }
            else
            {
                cell.Append(ch);
            }
        }
        cells.Add(cell.ToString());
        return cells;
    }

    private static object Parse(string cell, Type type)
    {
        if (type == typeof(string))
        {
            return cell;
        }
        if (type.IsArray)
        {
            // For example, "3;5;" gives {3, 5}, and an empty cell gives an empty array.
            string[] parts = cell.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            Array values = Array.CreateInstance(type.GetElementType(), parts.Length);
            for (int i = 0; i < parts.Length; i++)
            {
                values.SetValue(Parse(parts[i], type.GetElementType()), i);
            }
            return values;
        }
        if (type == typeof(bool))
        {
            // Only "1" is true.
            return cell == "1";
        }
        // Empty cells give the type's default, such as 0. Other cells convert with the invariant
        // culture, so decimals use a dot.
        return cell.Length == 0 ? Activator.CreateInstance(type) : Convert.ChangeType(cell, type, CultureInfo.InvariantCulture);
    }
}
