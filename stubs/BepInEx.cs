// Stands in for the mod loader BepInEx: the plugin attributes, its config and log source.
using System;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version)
        {
        }
    }

    public class BepInDependency : Attribute
    {
        public enum DependencyFlags
        {
            HardDependency = 1,
        }

        public BepInDependency(string DependencyGUID, DependencyFlags Flags)
        {
        }
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        public Configuration.ConfigFile Config { get; } = new Configuration.ConfigFile();
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
        public EventHandler<SettingChangedEventArgs> SettingChanged;

        /// <summary>
        /// Bind ignores section, key and description and returns the default value without reading
        /// or saving a file, unlike BepInEx, which loads any saved value from the config file.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            return new ConfigEntry<T> { file = this, value = defaultValue };
        }
    }

    public class SettingChangedEventArgs : EventArgs
    {
        public object ChangedSetting { get; internal set; }
    }

    public class ConfigEntry<T>
    {
        internal ConfigFile file;
        internal T value;

        public T Value
        {
            get => value;
            set
            {
                if (Equals(this.value, value))
                    return;

                this.value = value;
                file.SettingChanged?.Invoke(file, new SettingChangedEventArgs { ChangedSetting = this });
            }
        }
    }
}

namespace BepInEx.Logging
{
    public static class Logger
    {
        public static ManualLogSource CreateLogSource(string sourceName) => new ManualLogSource(sourceName);
    }

    public class ManualLogSource(string sourceName)
    {
        public void LogInfo(object data) => Console.WriteLine($"[Info   :{sourceName}] {data}");

        public void LogWarning(object data) => Console.WriteLine($"[Warning:{sourceName}] {data}");
    }
}
