using System.Configuration;

namespace Comm
{
    /// <summary>
    /// 读写程序配置文件的 appSettings
    /// </summary>
    public static class ConfigHelp
    {
        public static string GetValue(string key)
        {
            return ConfigurationManager.AppSettings[key] ?? "";
        }

        public static void SetValue(string key, string value)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (config.AppSettings.Settings[key] == null)
            {
                config.AppSettings.Settings.Add(key, value);
            }
            else
            {
                config.AppSettings.Settings[key].Value = value;
            }
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }
    }
}
