/*
 * Stores and reloads the add-in settings as XML in one fixed file under the machine-wide common
 * application data folder. The static constructor builds that path once, before either method
 * runs. Serialize overwrites the file with the given object, and Deserialize reads it back.
 * Deserialize returns null when the file is absent, so callers must create and save a default
 * themselves.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace SaverMediaBrowser
{
    public static class ConfigurationManager
    {
        private static string configurationPath;

        static ConfigurationManager()
        {
            configurationPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            configurationPath = Path.Combine(configurationPath,@"MetaVideoEditorEvolved\AddIn\SaverMediaBrowser.config");
        }

        /// <summary>
        /// Serialize the configuration
        /// </summary>
        /// <param name="configurationAddIn">It's the configuration</param>
        public static void Serialize(ConfigurationAddIn configurationAddIn)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(ConfigurationAddIn));
            using (StreamWriter streamWriter = new StreamWriter(configurationPath))
            {
                xmlSerializer.Serialize(streamWriter, configurationAddIn);
            }
        }

        /// <summary>
        /// Deserialize the configuration
        /// </summary>
        /// <returns>It's the configuration</returns>
        public static ConfigurationAddIn Deserialize()
        {
            ConfigurationAddIn configurationAddIn = null;
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(ConfigurationAddIn));
            if (File.Exists(configurationPath))
            {
                using (StreamReader streamReader = new StreamReader(configurationPath))
                {
                    // The as cast yields null instead of throwing if the result is not a
                    // ConfigurationAddIn, but malformed XML still throws here.
                    configurationAddIn = xmlSerializer.Deserialize(streamReader) as ConfigurationAddIn;
                }
            }

            return configurationAddIn;
        }
    }
}
