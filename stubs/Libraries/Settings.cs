// Stand-in for the Xam.Plugins.Settings library (Refractored.Xam.Settings): app settings kept in an XML file in the personal folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Refractored.Xam.Settings.Abstractions;

namespace Refractored.Xam.Settings.Abstractions
{
    public interface ISettings
    {
        T GetValueOrDefault<T>(string key, T defaultValue = default);
        bool AddOrUpdateValue<T>(string key, T value);
    }
}

namespace Refractored.Xam.Settings
{
    public static class CrossSettings
    {
        static readonly Lazy<ISettings> current = new Lazy<ISettings>(() => new FileSettings());

        public static ISettings Current => current.Value;
    }

    class FileSettings : ISettings
    {
        const string FileName = "Settings.xml";
        readonly object locker = new object();
        Dictionary<string, string> values;
        string path;

        // Reads the file the first time a value is asked for, so HOME can be chosen before that.
        Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
                    path = Path.Combine(folder, FileName);
                    values = new Dictionary<string, string>();
                    if (File.Exists(path))
                    {
                        foreach (XElement entry in XDocument.Load(path).Root.Elements("entry"))
                            values[(string)entry.Attribute("key")] = entry.Value;
                    }
                }
                return values;
            }
        }

        public T GetValueOrDefault<T>(string key, T defaultValue = default)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            lock (locker)
            {
                if (!Values.TryGetValue(key, out string text)) return defaultValue;
                // This stub converts the stored text to any type Convert.ChangeType can produce,
                // while the Xam.Plugins.Settings library accepts only its fixed list of simple
                // types and throws ArgumentException for any other.
                Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                return (T)Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
        }

        public bool AddOrUpdateValue<T>(string key, T value)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            lock (locker)
            {
                string text = value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
                Dictionary<string, string> all = Values;
                if (text == null)
                {
                    // Storing null removes the key, so the default is answered again.
                    if (!all.Remove(key)) return false;
                }
                else
                {
                    if (all.TryGetValue(key, out string old) && old == text) return false;
                    all[key] = text;
                }
                Save(all);
                return true;
            }
        }

        void Save(Dictionary<string, string> all)
        {
            var document = new XDocument(new XElement("settings",
                all.Select(pair => new XElement("entry", new XAttribute("key", pair.Key), pair.Value))));
            string temporary = path + ".tmp";
            document.Save(temporary);
            if (File.Exists(path)) File.Delete(path);
            File.Move(temporary, path);
        }
    }
}
