/*
 * Reads and writes keys in the appSettings section of a .config file: either the running
 * executable's own file or a file named by configName. Each call opens the configuration anew, so
 * nothing is cached between calls. The setters add a missing key or overwrite an existing one,
 * save only what changed, and refresh the section. The getters return an empty string instead of
 * null for an absent key, so an absent key cannot be told apart from one set to "".
 */
using System.Configuration;

namespace SOLRINIX.Bases
{
    public class AppSettings
    {
        /// <summary>
        /// 设置appSettings节操作
        /// </summary>
        /// <param name="key">要设置的key</param>
        /// <param name="value">要设置的值</param>
        public static void SetValue(string key, string value)
        {
            // ConfigurationUserLevel.None opens the executable's own config file rather than a
            // per-user file.
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            // The Settings indexer returns null for an absent key, and setting Value on null would
            // throw, so a missing key has to be added instead.
            if (configuration.AppSettings.Settings[key] == null)
            {
                configuration.AppSettings.Settings.Add(key, value);
            }
            else
            {
                configuration.AppSettings.Settings[key].Value = value;
            }

            // ConfigurationSaveMode.Modified writes only the properties that changed, not the
            // whole section.
            configuration.Save(ConfigurationSaveMode.Modified);
            // Without this refresh, ConfigurationManager.AppSettings in this process would keep
            // serving the values it had already loaded.
            ConfigurationManager.RefreshSection("appSettings");
        }

        public static string GetValue(string key)
        {
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (configuration.AppSettings.Settings[key] == null)
                return "";
            else
                return configuration.AppSettings.Settings[key].Value;
        }

        /// <summary>
        /// 设置appSettings节操作
        /// </summary>
        /// <param name="key">要设置的key</param>
        /// <param name="value">要设置的值</param>
        public static void SetValue(string key, string value, string configName)
        {
            ExeConfigurationFileMap configFile = new ExeConfigurationFileMap();
            // configName is the path of the config file to open, used in place of the executable's
            // own file.
            configFile.ExeConfigFilename = configName;
            Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);

            if (configuration.AppSettings.Settings[key] == null)
            {
                configuration.AppSettings.Settings.Add(key, value);
            }
            else
            {
                configuration.AppSettings.Settings[key].Value = value;
            }

            configuration.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        public static string GetValue(string key, string configName)
        {
            ExeConfigurationFileMap configFile = new ExeConfigurationFileMap();
            configFile.ExeConfigFilename = configName;
            Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);
            if (configuration.AppSettings.Settings[key] == null)
                return "";
            else
                return configuration.AppSettings.Settings[key].Value;
        }
    }
}
