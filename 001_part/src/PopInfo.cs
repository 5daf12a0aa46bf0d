using UnityEngine;

/// <summary>
/// The title and text of a popped bulletin.
/// </summary>
public class PopInfo
{
    public string title;
    public string content;
}
