/*
 * Keeps machine configuration as a key-value Hashtable persisted to one file with BinaryFormatter.
 * Init must run before getConfiguration, which otherwise returns null. Init loads the file if it
 * exists and otherwise starts with an empty table. Each setConfig rewrites the whole table, so
 * every stored value must be serializable.
 */
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ConfigSupport
{
    /// <summary>
    /// Cau hinh cua may (System.DAT): cac gia tri theo khoa, ghi bang BinaryFormatter
    /// </summary>
    public class ConfigManager
    {
        private static ConfigManager configManager = null;
        private string fileName;
        private Hashtable configs = new Hashtable();

        private ConfigManager(string fileName)
        {
            this.fileName = fileName;
            if (File.Exists(fileName))
            {
                using (FileStream stream = File.OpenRead(fileName))
                {
                    // A missing file leaves the table empty; an existing but unreadable file makes
                    // this constructor, and so Init, throw.
                    configs = (Hashtable)new BinaryFormatter().Deserialize(stream);
                }
            }
        }

        public static void Init(string fileName)
        {
            configManager = new ConfigManager(fileName);
        }

        public static ConfigManager getConfiguration()
        {
            return configManager;
        }

        public object getConfig(string key)
        {
            return configs[key];
        }

        public void setConfig(string key, object value)
        {
            configs[key] = value;
            using (FileStream stream = File.Create(fileName))
            {
                new BinaryFormatter().Serialize(stream, configs);
            }
        }
    }
}
