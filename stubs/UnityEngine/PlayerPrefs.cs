// Stand-in for the Unity engine's PlayerPrefs and JsonUtility. Not the engine: PlayerPrefs are kept in
// a JSON file (the path in PLAYERPREFS_PATH, else ~/.unity-standin/playerprefs.json) so the saved game
// survives a restart; JsonUtility goes through Newtonsoft.Json with the engine's serialization rules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public const string PathVariable = "PLAYERPREFS_PATH";

        private static string loadedPath;
        private static Dictionary<string, JValue> values = new Dictionary<string, JValue>();

        public static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable(PathVariable);
                return string.IsNullOrEmpty(path)
                    ? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".unity-standin", "playerprefs.json")
                    : path;
            }
        }

        /// <summary>Drops what is held in memory, so the next read comes from the file again.</summary>
        internal static void Forget()
        {
            loadedPath = null;
        }

        private static Dictionary<string, JValue> Values
        {
            get
            {
                string path = FilePath;
                // FilePath is read on every access, so a changed PLAYERPREFS_PATH switches to
                // another file and drops values not yet saved; Unity keeps one store per
                // application.
                if (loadedPath != path)
                {
                    loadedPath = path;
                    values = File.Exists(path)
                        ? JObject.Parse(File.ReadAllText(path)).Properties().ToDictionary(p => p.Name, p => (JValue)p.Value)
                        : new Dictionary<string, JValue>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out JValue v) && v.Type == JTokenType.Integer ? v.Value<int>() : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = new JValue(value);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out JValue v) && v.Type == JTokenType.String ? v.Value<string>() : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = new JValue(value);
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        /// <summary>
        /// Only this call writes the file. Unity also writes preferences to disk when the
        /// application quits, so a Set without Save survives there but is lost here on Forget or a
        /// path change.
        /// </summary>
        public static void Save()
        {
            string path = FilePath;
            Dictionary<string, JValue> current = Values;
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path)));
            File.WriteAllText(path, new JObject(current.Select(kv => new JProperty(kv.Key, kv.Value))).ToString());
        }
    }

    /// <summary>
    /// Public fields and [SerializeField] private fields of [Serializable] classes, no properties;
    /// objects made without running their constructors; lists replaced, not appended to, on overwrite.
    /// </summary>
    public static class JsonUtility
    {
        private class FieldsOnly : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                List<MemberInfo> fields = new List<MemberInfo>();
                for (Type t = objectType; t != null && t != typeof(object); t = t.BaseType)
                {
                    fields.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => !f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null)));
                }
                return fields;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = true;
                p.Writable = true;
                return p;
            }

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                JsonObjectContract contract = base.CreateObjectContract(objectType);
                contract.DefaultCreator = () => System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(objectType);
                contract.OverrideCreator = null;
                contract.CreatorParameters.Clear();
                return contract;
            }
        }

        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldsOnly(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor
        };

        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj, settings);
        }

        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, settings);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            JsonConvert.PopulateObject(json, objectToOverwrite, settings);
        }
    }
}
