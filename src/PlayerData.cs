using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using UnityEngine;

namespace OBRETIX
{
    /// <summary>
    /// Stores each saved object in its own file, persistentDataPath/key.dat.
    /// </summary>
    public sealed class PlayerData
    {
        public static readonly PlayerData Instance = new PlayerData();

        public void Save(string key, object data)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            using (FileStream fs = File.Create(GetPath(key)))
            {
                new BinaryFormatter().Serialize(fs, data);
            }
        }

        /// <summary>
        /// Returns null when nothing was saved under the key.
        /// </summary>
        public object Load(string key)
        {
            if (!File.Exists(GetPath(key)))
            {
                return null;
            }

            using (FileStream fs = File.OpenRead(GetPath(key)))
            {
                return new BinaryFormatter().Deserialize(fs);
            }
        }

        private string GetPath(string key)
        {
            return Path.Combine(Application.persistentDataPath, key + ".dat");
        }
    }
}
