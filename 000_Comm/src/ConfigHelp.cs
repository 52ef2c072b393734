/*
 * Reads appSettings through ConfigurationManager. Writes go straight into the application's config
 * file XML, and the cached section is then refreshed so later GetValue calls see the new value.
 */
using System;
using System.Configuration;
using System.Xml;

namespace Comm
{
    /// <summary>
    /// 读写程序配置文件的 appSettings（只改该项，文件其余内容原样保留）
    /// </summary>
    public static class ConfigHelp
    {
        public static string GetValue(string key)
        {
            // A missing key reads as "" rather than null, so callers can concatenate the result
            // directly.
            return ConfigurationManager.AppSettings[key] ?? "";
        }

        public static void SetValue(string key, string value)
        {
            string file = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            XmlDocument doc = new XmlDocument();
            // Keeps the whitespace and layout of untouched parts of the file when it is saved.
            doc.PreserveWhitespace = true;
            doc.Load(file);
            XmlElement settings = (XmlElement)doc.SelectSingleNode("/configuration/appSettings");
            if (settings == null)
            {
                settings = doc.CreateElement("appSettings");
                // A newly created appSettings element is placed first under the configuration
                // root.
                doc.DocumentElement.PrependChild(settings);
            }
            XmlElement item = (XmlElement)settings.SelectSingleNode("add[@key='" + key + "']");
            if (item == null)
            {
                item = doc.CreateElement("add");
                item.SetAttribute("key", key);
                settings.AppendChild(item);
            }
            item.SetAttribute("value", value);
            doc.Save(file);
            // Without this refresh, ConfigurationManager would keep returning the value it had
            // cached before the file changed.
            ConfigurationManager.RefreshSection("appSettings");
        }
    }
}
