/*
 * Which product this installation is (read from the program's configuration file), and the
 * settings that follow from it.
 */
using System;
using System.Configuration;
using System.IO;

namespace ATSIICore
{
    public enum EApplicationType
    {
        ATSII,
        Capricorn,
        Belrero
    }

    public class ApplicationTypeModel
    {
        public EApplicationType ApplicationType
        {
            get
            {
                String value = ConfigurationManager.AppSettings["ApplicationType"];
                return String.IsNullOrEmpty(value) ? EApplicationType.ATSII
                    : (EApplicationType)Enum.Parse(typeof(EApplicationType), value, true);
            }
        }
    }

    /// <summary>
    /// The product types that run at the Belrero level.
    /// </summary>
    public class BelreroApplicationLevel
    {
        public bool Includes(EApplicationType type)
        {
            return type == EApplicationType.Belrero;
        }
    }

    public class AUIUtility
    {
        private readonly BelreroApplicationLevel m_level;
        private readonly EApplicationType m_type;

        public AUIUtility(BelreroApplicationLevel level, EApplicationType type)
        {
            m_level = level;
            m_type = type;
        }

        public bool IsBelreroApplication()
        {
            return m_level.Includes(m_type);
        }
    }

    public interface IConfigurationSettings
    {
        bool IsDensityOnly();
    }

    public static class ConfigurationSettingsFactory
    {
        public static IConfigurationSettings GetConfigurationSettings(EApplicationType type)
        {
            return new AppConfigurationSettings(type);
        }

        /// <summary>
        /// Reads "&lt;type&gt;.DensityOnly" from the program's configuration file.
        /// </summary>
        private class AppConfigurationSettings : IConfigurationSettings
        {
            private readonly EApplicationType m_type;

            public AppConfigurationSettings(EApplicationType type)
            {
                m_type = type;
            }

            public bool IsDensityOnly()
            {
                String value = ConfigurationManager.AppSettings[m_type + ".DensityOnly"];
                return value != null && Boolean.Parse(value);
            }
        }
    }

    public static class ApplicationLoader
    {
        public static bool IsCapricorn(EApplicationType type)
        {
            return type == EApplicationType.Capricorn;
        }

        public static void CreateLogDirectoryIfNecessary(String directory)
        {
            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);
        }
    }
}
