// Stand-in for UnityEngine (Unity's engine API): serialized fields, Instantiate's deep copy, and prefabs read
// from JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
    internal static class Prefab
    {
        internal const BindingFlags Flags =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();

        internal static FieldInfo[] Of(Type type)
        {
            if (!cache.TryGetValue(type, out FieldInfo[] fields))
            {
                List<FieldInfo> list = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                {
                    list.AddRange(t.GetFields(Flags).Where(f => !f.IsInitOnly
                        && !f.IsDefined(typeof(NonSerializedAttribute), false)
                        && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializable(f.FieldType)));
                }
                cache[type] = fields = list.ToArray();
            }
            return fields;
        }

        internal static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        static bool IsPlain(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)
            || t.IsValueType && t.Namespace == "UnityEngine";

        internal static bool IsCustom(Type t) => t.IsDefined(typeof(SerializableAttribute), false) && !IsPlain(t)
            && !t.IsArray && !t.IsInterface && !t.IsAbstract && !t.IsGenericType
            && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t)
            && !(t.Namespace ?? "").StartsWith("System");

        static bool IsSerializable(Type t)
        {
            if (IsPlain(t) || typeof(Object).IsAssignableFrom(t) || IsCustom(t))
            {
                return true;
            }
            Type e = t.IsArray && t.GetArrayRank() == 1 ? t.GetElementType()
                : IsList(t) ? t.GetGenericArguments()[0] : null;
            return e != null && !e.IsArray && !IsList(e) && IsSerializable(e);
        }

        internal static object New(Type t)
        {
            try
            {
                return Activator.CreateInstance(t, true);
            }
            catch (MissingMethodException)
            {
                return RuntimeHelpers.GetUninitializedObject(t);
            }
        }

        // Null arrays, lists and [Serializable] objects become new ones.
        internal static void ApplyDefaults(object target, int depth = 0)
        {
            foreach (FieldInfo f in Of(target.GetType()))
            {
                Type t = f.FieldType;
                object value = f.GetValue(target);
                if (value == null)
                {
                    if (t.IsArray)
                    {
                        value = Array.CreateInstance(t.GetElementType(), 0);
                    }
                    else if (IsList(t))
                    {
                        value = Activator.CreateInstance(t);
                    }
                    else if (IsCustom(t) && depth < 7)
                    {
                        value = New(t);
                    }
                    else
                    {
                        continue;
                    }
                    f.SetValue(target, value);
                }
                if (IsCustom(t) && t.IsClass && depth < 7)
                {
                    ApplyDefaults(value, depth + 1);
                }
            }
        }

        // Instantiate: a deep copy with references inside the tree remapped.
        internal static Object Instantiate(Object original)
        {
            if (Object.IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? (original as Component)?.go;
            if (source == null)
            {
                Object copy = original is Material m ? new Material(m) : original.CopyObject();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = Copy(source, map);
            root.name = source.name + "(Clone)";
            Engine.Enter(root);
            return (Object)map[original];
        }

        // An asset; map gets original → copy.
        internal static GameObject Copy(GameObject source, Dictionary<object, object> map)
        {
            List<(Component from, Component to)> pairs = new List<(Component from, Component to)>();
            Engine.building++;
            try
            {
                GameObject root = CopyNode(source, null, map, pairs);
                foreach ((Component from, Component to) in pairs)
                {
                    foreach (FieldInfo f in Of(from.GetType()))
                    {
                        f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
                    }
                    ApplyDefaults(to);
                }
                return root;
            }
            finally
            {
                Engine.building--;
            }
        }

        static GameObject CopyNode(GameObject from, Transform parent, Dictionary<object, object> map,
            List<(Component, Component)> pairs)
        {
            GameObject to = new GameObject(from.name) { tag = from.tag, layer = from.layer };
            to.SetActiveRaw(from.activeSelf);
            map[from] = to;
            map[from.transform] = to.transform;
            Transform t = to.transform;
            t.localPosition = from.transform.localPosition;
            t.localRotationValue = from.transform.localRotationValue;
            t.localScale = from.transform.localScale;
            if (parent != null)
            {
                t.AttachRaw(parent);
            }
            foreach (Component c in from.components.ToArray())
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.go = to;
                if (c is Behaviour b)
                {
                    ((Behaviour)copy).SetEnabledRaw(b.enabled);
                }
                to.components.Add(copy);
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (Transform child in from.transform.children.ToArray())
            {
                CopyNode(child.go, t, map, pairs);
            }
            return to;
        }

        static object CopyValue(object value, Dictionary<object, object> map, int depth)
        {
            if (value == null || value is string)
            {
                return value;
            }
            if (value is Object o)
            {
                return map.TryGetValue(o, out object mapped) ? mapped : o;
            }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
                }
                return copy;
            }
            Type t = value.GetType();
            if (IsList(t))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value)
                {
                    list.Add(CopyValue(item, map, depth + 1));
                }
                return list;
            }
            if (!IsCustom(t) || depth >= 10)
            {
                return value;
            }
            object obj = New(t);
            foreach (FieldInfo f in Of(t))
            {
                f.SetValue(obj, CopyValue(f.GetValue(value), map, depth + 1));
            }
            return obj;
        }

        // Prefab JSON: an object has "name", "active", "tag", "layer", "position", "components" (type → field or
        // property → value), "children", or "prefab": a copy of that asset, the keys given overriding.
        // Values are set once the tree is built.
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static bool referencesLoaded;

        sealed class Context
        {
            internal GameObject root;
            internal string source;
            internal readonly List<Action> wiring = new List<Action>();
        }

        /// <summary>
        /// Unity stores prefabs in its own serialized asset format; this stub instead builds the
        /// GameObject tree from JSON text, so keys, nested "prefab" copies and member values follow
        /// the rules of this file rather than Unity's.
        /// </summary>
        internal static GameObject FromJson(string json, string file)
        {
            JsonDocumentOptions options = new JsonDocumentOptions
            {
                CommentHandling = JsonCommentHandling.Skip,
                AllowTrailingCommas = true
            };
            using (JsonDocument doc = JsonDocument.Parse(json.TrimStart('\uFEFF'), options))
            {
                Context ctx = new Context { source = file ?? "prefab JSON" };
                Engine.building++;
                try
                {
                    GameObject root = ctx.root = Build(doc.RootElement, null, ctx);
                    if (file != null)
                    {
                        if (!doc.RootElement.TryGetProperty("name", out _))
                        {
                            root.name = Path.GetFileNameWithoutExtension(file);
                        }
                        Resources.Remember(file, root);
                    }
                    ctx.wiring.ForEach(wire => wire());
                    foreach (Component c in root.ComponentsBelow(typeof(Component), true))
                    {
                        ApplyDefaults(c);
                    }
                    return root;
                }
                finally
                {
                    Engine.building--;
                }
            }
        }

        static GameObject Build(JsonElement e, Transform parent, Context ctx)
        {
            GameObject go;
            if (e.TryGetProperty("prefab", out JsonElement nested))
            {
                string path = nested.GetString();
                GameObject asset = Resources.Load(path, typeof(GameObject)) as GameObject;
                if (asset == null)
                {
                    Debug.LogError(ctx.source + ": no prefab " + path);
                    go = new GameObject(Path.GetFileName(path));
                }
                else
                {
                    go = Copy(asset, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
                }
            }
            else
            {
                go = new GameObject("GameObject");
            }
            if (parent != null)
            {
                go.transform.AttachRaw(parent);
            }
            foreach (JsonProperty p in e.EnumerateObject())
            {
                JsonElement v = p.Value;
                switch (p.Name)
                {
                    case "prefab":
                        break;
                    case "name":
                        go.name = v.GetString();
                        break;
                    case "active":
                        go.SetActiveRaw(v.GetBoolean());
                        break;
                    case "tag":
                        go.tag = v.GetString();
                        break;
                    case "layer":
                        go.layer = v.GetInt32();
                        break;
                    case "position":
                        go.transform.localPosition = (Vector3)Convert(v, typeof(Vector3), null, ctx);
                        break;
                    case "components":
                        foreach (JsonProperty entry in v.EnumerateObject())
                        {
                            AddComponent(go, entry, ctx);
                        }
                        break;
                    case "children":
                        foreach (JsonElement child in v.EnumerateArray())
                        {
                            Build(child, go.transform, ctx);
                        }
                        break;
                    default:
                        Debug.LogWarning(ctx.source + ": unknown key " + p.Name);
                        break;
                }
            }
            return go;
        }

        static void AddComponent(GameObject go, JsonProperty entry, Context ctx)
        {
            Type type = FindType(entry.Name);
            if (type == null)
            {
                Debug.LogError(ctx.source + ": no component type " + entry.Name);
                return;
            }
            Component c = go.components.FirstOrDefault(x => x.GetType() == type) ?? go.AddComponent(type);
            if (entry.Value.ValueKind == JsonValueKind.Object)
            {
                foreach (JsonProperty field in entry.Value.EnumerateObject())
                {
                    ctx.wiring.Add(() => SetMember(c, field.Name, field.Value, ctx));
                }
            }
        }

        // By simple or full name: global namespace (the game's first), then UnityEngine, then any.
        static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type found))
            {
                return found;
            }
            if ((found = Search(name)) == null && !referencesLoaded)
            {
                referencesLoaded = true;
                LoadReferences();
                found = Search(name);
            }
            return types[name] = found;
        }

        static Type Search(string name) => AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
            .SelectMany(TypesOf)
            .Where(t => (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t)
                && !t.IsAbstract && !t.ContainsGenericParameters)
            .OrderBy(t => t.Namespace == null ? 0 : t.Namespace == "UnityEngine" ? 1 : 2)
            .ThenBy(t => t.Assembly == typeof(Engine).Assembly ? 1 : 0).FirstOrDefault();

        static Type[] TypesOf(Assembly a)
        {
            try
            {
                return a.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null).ToArray();
            }
        }

        // The game's may not be loaded yet.
        static void LoadReferences()
        {
            Queue<Assembly> queue =
                new Queue<Assembly>(AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic));
            HashSet<string> seen = new HashSet<string>(queue.Select(a => a.GetName().Name));
            while (queue.Count > 0)
            {
                foreach (AssemblyName r in queue.Dequeue().GetReferencedAssemblies())
                {
                    if (r.Name.StartsWith("System") || r.Name.StartsWith("Microsoft") || r.Name == "netstandard"
                        || r.Name == "mscorlib" || !seen.Add(r.Name))
                    {
                        continue;
                    }
                    try
                    {
                        queue.Enqueue(Assembly.Load(r));
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        static void SetMember(object target, string name, JsonElement value, Context ctx)
        {
            try
            {
                for (Type t = target.GetType(); t != null; t = t.BaseType)
                {
                    FieldInfo f = t.GetField(name, Flags);
                    if (f != null && !f.IsInitOnly)
                    {
                        f.SetValue(target, Convert(value, f.FieldType, f.GetValue(target), ctx));
                        return;
                    }
                    PropertyInfo p = t.GetProperty(name, Flags);
                    if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0)
                    {
                        p.SetValue(target, Convert(value, p.PropertyType, null, ctx));
                        return;
                    }
                }
                Debug.LogWarning(ctx.source + ": " + target.GetType().Name + " has no field " + name);
            }
            catch (Exception e)
            {
                Debug.LogError(ctx.source + ": " + target.GetType().Name + "." + name + ": "
                    + (e.InnerException ?? e).Message);
            }
        }

        static object Convert(JsonElement v, Type t, object existing, Context ctx)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (v.ValueKind == JsonValueKind.Null)
            {
                return t.IsValueType ? Activator.CreateInstance(t) : null;
            }
            if (t == typeof(string))
            {
                return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            }
            if (t.IsEnum)
            {
                return Enum.Parse(t, v.GetString(), true);
            }
            if (t.IsPrimitive || t == typeof(decimal))
            {
                object raw;
                if (v.ValueKind == JsonValueKind.String)
                {
                    raw = v.GetString();
                }
                else if (v.ValueKind == JsonValueKind.Number)
                {
                    raw = v.TryGetInt64(out long whole) ? whole : v.GetDouble();
                }
                else
                {
                    raw = v.GetBoolean();
                }
                return System.Convert.ChangeType(raw, t, CultureInfo.InvariantCulture);
            }
            if (t == typeof(Vector2) || t == typeof(Vector3))
            {
                // [x, y, z]
                float[] f = v.EnumerateArray().Select(x => x.GetSingle()).ToArray();
                float At(int i) => i < f.Length ? f[i] : 0f;
                return t == typeof(Vector2) ? new Vector2(At(0), At(1)) : (object)new Vector3(At(0), At(1), At(2));
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                return Reference(v.GetString(), t, ctx);
            }
            if (t.IsArray || IsList(t))
            {
                Type element = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                object[] items = v.EnumerateArray().Select(x => Convert(x, element, null, ctx)).ToArray();
                IList list = t.IsArray ? Array.CreateInstance(element, items.Length)
                    : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < items.Length; i++)
                {
                    if (t.IsArray)
                    {
                        list[i] = items[i];
                    }
                    else
                    {
                        list.Add(items[i]);
                    }
                }
                return list;
            }
            if (v.ValueKind == JsonValueKind.Object && !t.IsAbstract && !t.IsInterface)
            {
                object obj = existing;
                if (obj == null)
                {
                    ApplyDefaults(obj = New(t));
                }
                foreach (JsonProperty p in v.EnumerateObject())
                {
                    SetMember(obj, p.Name, p.Value, ctx);
                }
                return obj;
            }
            throw new JsonException("not a " + t.Name);
        }

        // A path below the root ("" the root) or "@path" of another prefab; other assets by resource path.
        static object Reference(string path, Type t, Context ctx)
        {
            if (path.StartsWith("@") || t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t))
            {
                string asset = path.TrimStart('@');
                if (t == typeof(Material))
                {
                    // A material reference gives a new material with the Diffuse shader, named
                    // after the path; no material asset is loaded, whereas Unity would return the
                    // saved material.
                    return new Material(Shader.Find("Diffuse")) { name = asset };
                }
                Object found = Resources.Load(asset, t);
                if (found == null)
                {
                    Debug.LogError(ctx.source + ": no " + t.Name + " asset " + asset);
                }
                return found;
            }
            Transform target = path.Length == 0 ? ctx.root.transform : ctx.root.transform.Find(path);
            if (target == null)
            {
                Debug.LogError(ctx.source + ": no object at " + path);
                return null;
            }
            if (t == typeof(GameObject))
            {
                return target.go;
            }
            Component c = target.go.GetComponent(t);
            if (c == null)
            {
                Debug.LogError(ctx.source + ": no " + t.Name + " on " + path);
            }
            return c;
        }
    }
}
