using System.Globalization;
using System.Xml;
using UnityEngine;

/// <summary>
/// Reads child elements of an XML node, with a default when one is missing.
/// </summary>
public class XMLManager
{
    public static string GetStr(XmlNode root, string name, string def)
    {
        XmlNode node = root == null ? null : root[name];
        if (node == null)
        {
            return def;
        }
        return node.InnerText;
    }

    public static int GetInt(XmlNode root, string name, int def)
    {
        string text = GetStr(root, name, null);
        int value;
        if (text == null || !int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
        {
            return def;
        }
        return value;
    }
}
