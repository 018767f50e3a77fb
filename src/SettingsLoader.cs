using System;
using System.Globalization;
using System.Xml;
using MelbeTor.Exceptions;

namespace MelbeTor
{
    /// <summary>
    /// Reads typed values from the child elements of a settings node. A missing element, or a
    /// missing node, gives the default when optional is true ("" for strings) and a
    /// LoadConfigFileException naming the element when it is false.
    /// </summary>
    public static class SettingsLoader
    {
        public static string LoadString(XmlNode node, string name, bool optional)
        {
            return Load(node, name, optional, text => text, "");
        }

        public static Guid LoadGuid(XmlNode node, string name, bool optional)
        {
            return Load(node, name, optional, Guid.Parse, Guid.Empty);
        }

        public static int LoadInteger(XmlNode node, string name, bool optional)
        {
            return Load(node, name, optional, int.Parse, 0);
        }

        public static bool LoadBoolean(XmlNode node, string name, bool optional)
        {
            return Load(node, name, optional, bool.Parse, false);
        }

        /// <summary>
        /// Parsed with the invariant culture, as the savers write doubles with it.
        /// </summary>
        public static double LoadDouble(XmlNode node, string name, bool optional)
        {
            return Load(node, name, optional, text => double.Parse(text, CultureInfo.InvariantCulture), 0d);
        }

        private static T Load<T>(XmlNode node, string name, bool optional, Func<string, T> parse, T defaultValue)
        {
            XmlElement element = node?[name];
            if (element != null)
            {
                return parse(element.InnerText);
            }
            if (optional)
            {
                return defaultValue;
            }
            throw new LoadConfigFileException($"Settings element '{name}' is missing");
        }
    }
}
