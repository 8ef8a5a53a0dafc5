// Stand-in for UnityEngine.PlayerPrefs and JsonUtility. Prefs are held in memory and written to a
// JSON file on Save (and on quit), read back at the next start. The file is the PLAYERPREFS_PATH
// environment variable, or playerprefs.json in the working directory. JSON goes to Newtonsoft.Json
// with Unity's rules: fields only, public or [SerializeField], enums as numbers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    /// <summary>
    /// Prefs live in a dictionary of JSON tokens that the first access loads from the file and Save
    /// writes back whole; JsonUtility hands JSON to Newtonsoft through a resolver that takes
    /// members from EngineHost.SerializedFields and makes each one readable and writable.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JToken> prefs;

        public static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.json"; } }

        static Dictionary<string, JToken> Prefs
        {
            get
            {
                if (prefs == null)
                    prefs = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, JToken>>(File.ReadAllText(FilePath)) : new Dictionary<string, JToken>();
                return prefs;
            }
        }

        internal static void Forget() { prefs = null; }

        public static int GetInt(string key) { return Prefs.TryGetValue(key, out JToken v) && v.Type == JTokenType.Integer ? (int)v : 0; }

        public static void SetInt(string key, int value) { Prefs[key] = value; }

        public static string GetString(string key) { return Prefs.TryGetValue(key, out JToken v) && v.Type == JTokenType.String ? (string)v : string.Empty; }

        public static void SetString(string key, string value) { Prefs[key] = value; }

        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }

        public static void DeleteKey(string key) { Prefs.Remove(key); }

        public static void DeleteAll() { Prefs.Clear(); }

        public static void Save() { File.WriteAllText(FilePath, JsonConvert.SerializeObject(Prefs)); }
    }

    public static class JsonUtility
    {
        class UnityRules : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type type)
            {
                return EngineHost.SerializedFields(type).ToList<MemberInfo>();
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.Readable = property.Writable = true;
                return property;
            }

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                JsonObjectContract contract = base.CreateObjectContract(objectType);
                if (objectType.GetConstructor(Type.EmptyTypes) == null)
                    contract.DefaultCreator = () => RuntimeHelpers.GetUninitializedObject(objectType);
                return contract;
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityRules(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        public static string ToJson(object obj) { return JsonConvert.SerializeObject(obj, settings); }

        public static void FromJsonOverwrite(string json, object objectToOverwrite) { JsonConvert.PopulateObject(json, objectToOverwrite, settings); }
    }
}
