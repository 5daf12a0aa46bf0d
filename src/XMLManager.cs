using System.Xml;

/// <summary>
/// Child elements' text of an XML node, or a default when missing.
/// </summary>
public class XMLManager
{
    public static string GetStr(XmlNode root, string name, string def)
    {
        XmlElement node = root[name];
        return node == null ? def : node.InnerText;
    }

    public static int GetInt(XmlNode root, string name, int def)
    {
        int value;
        return int.TryParse(GetStr(root, name, null), out value) ? value : def;
    }
}
