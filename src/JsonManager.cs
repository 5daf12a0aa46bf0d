/*
 * Turns JSON text into an object of the requested type through JsonFx's JsonReader.
 */
using JsonFx.Json;

public class JsonManager
{
    public static T StringToObject<T>(string json)
    {
        return new JsonReader(json).Deserialize<T>();
    }
}
