/*
 * Keeps two name-to-text maps loaded from XML files, the shipped defaults and the user's values.
 * Reading looks in the user's map first, then in the defaults, and converts the text to the asked
 * type. Writing stores the value as invariant-culture text and rewrites the whole user file
 * straight away. A lock on the user's map orders reads and writes across threads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Nokia.TeltaLor.Preferences
{
    /// <summary>
    /// The user's values over the defaults; a written value is saved at once.
    /// </summary>
    internal sealed class PreferencesAccessor : IPreferencesAccessor
    {
        private readonly Dictionary<string, string> defaults;

        private readonly Dictionary<string, string> values;

        private readonly string filePath;

        public PreferencesAccessor(string defaultsFilePath, string filePath)
        {
            this.defaults = Load(defaultsFilePath);
            this.values = Load(filePath);
            this.filePath = filePath;
        }

        public T Read<T>(string name)
        {
            string value;
            lock (this.values)
            {
                // A name found in neither map gives default(T), so a missing string reads as null
                // and a missing int reads as 0.
                if (!this.values.TryGetValue(name, out value) && !this.defaults.TryGetValue(name, out value))
                {
                    return default(T);
                }
            }

            // Enums parse by member name, which is the text Write stores for them. Other types
            // convert with the invariant culture, so "1.5" reads as 1.5 on any locale.
            return typeof(T).IsEnum ? (T)Enum.Parse(typeof(T), value) : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        public void Write<T>(string name, T value)
        {
            lock (this.values)
            {
                this.values[name] = Convert.ToString(value, CultureInfo.InvariantCulture);
                new XElement("preferences", this.values.Select(pair => new XElement("preference", new XAttribute("name", pair.Key), new XAttribute("value", pair.Value)))).Save(this.filePath);
            }
        }

        private static Dictionary<string, string> Load(string filePath)
        {
            return File.Exists(filePath)
                ? XDocument.Load(filePath).Root.Elements().ToDictionary(element => (string)element.Attribute("name"), element => (string)element.Attribute("value"))
                : new Dictionary<string, string>();
        }
    }
}
