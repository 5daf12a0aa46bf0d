using JsonFx.Json;
using UnityEngine;

/// <summary>
/// Reads JSON text into objects through JsonFx.
/// </summary>
public class JsonManager
{
    public static T StringToObject<T>(string json)
    {
        return new JsonReader(json).Deserialize<T>();
    }
}
