using System.Globalization;
using System.IO;
using System.Xml.Linq;
namespace Reinforcement_System
{
    public static class SettingsLoader
    {
        /// <summary>
        /// Reads each setting from the element of its name in the XML file at path. A missing file,
        /// or a missing element, keeps the default.
        /// </summary>
        public static Settings LoadSettings(string path)
        {
            Settings settings = new Settings();
            if (!File.Exists(path))
            {
                return settings;
            }
            XElement root = XDocument.Load(path).Root;
            XElement element = root.Element("SearchRadius");
            if (element != null)
            {
                settings.SearchRadius = float.Parse(element.Value, CultureInfo.InvariantCulture);
            }
            element = root.Element("JoinChance");
            if (element != null)
            {
                settings.JoinChance = int.Parse(element.Value, CultureInfo.InvariantCulture);
            }
            element = root.Element("CheckInterval");
            if (element != null)
            {
                settings.CheckInterval = float.Parse(element.Value, CultureInfo.InvariantCulture);
            }
            return settings;
        }
    }
}
