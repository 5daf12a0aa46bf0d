// Stand-in for JsonFx (the JSON library): JsonReader handing on to System.Text.Json, and JsonIgnoreAttribute.
using System;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace JsonFx.Json
{
    public class JsonIgnoreAttribute : Attribute
    {
    }

    /// <summary>Reads JSON into public members (any case), leaving out [JsonIgnore] ones and Unity objects.</summary>
    public class JsonReader
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            PropertyNameCaseInsensitive = true,
            AllowTrailingCommas = true,
            ReadCommentHandling = JsonCommentHandling.Skip,
            NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowReadingFromString,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { LeaveOut } },
        };

        readonly string input;

        public JsonReader(string input) => this.input = input;

        public T Deserialize<T>() => string.IsNullOrWhiteSpace(input) ? default : JsonSerializer.Deserialize<T>(input, options);

        static void LeaveOut(JsonTypeInfo info)
        {
            for (int i = info.Kind == JsonTypeInfoKind.Object ? info.Properties.Count - 1 : -1; i >= 0; i--)
            {
                JsonPropertyInfo p = info.Properties[i];
                if (p.AttributeProvider?.IsDefined(typeof(JsonIgnoreAttribute), true) == true || typeof(UnityEngine.Object).IsAssignableFrom(p.PropertyType))
                {
                    info.Properties.RemoveAt(i);
                }
            }
        }
    }
}
