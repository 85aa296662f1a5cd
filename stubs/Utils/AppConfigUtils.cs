// Working replacement for the maker's utility library (Utils): encrypting sections of a program's
// config file, written from this program's callers. Not the maker's code.
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace Utils
{
    public static class AppConfigUtils
    {
        /// <summary>Windows data protection: the file can only be read back on this machine.</summary>
        private const string PROVIDER_NAME = "DataProtectionConfigurationProvider";

        /// <summary>
        /// Encrypts the named section, or every section of the named section group, in the given
        /// config file. Other names (e.g. "configSections") and encrypted sections stay as they are.
        /// </summary>
        public static void ProtectConfig(string strConfigPath, string strSectionName)
        {
            ChangeProtection(strConfigPath, strSectionName, true);
        }

        /// <summary>
        /// Decrypts the named section, or every section of the named section group.
        /// </summary>
        public static void UnprotectConfig(string strConfigPath, string strSectionName)
        {
            ChangeProtection(strConfigPath, strSectionName, false);
        }

        private static void ChangeProtection(string strConfigPath, string strSectionName, bool bProtect)
        {
            ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap { ExeConfigFilename = strConfigPath };
            Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

            ConfigurationSection section = configuration.GetSection(strSectionName);
            ConfigurationSectionGroup group = section == null ? configuration.GetSectionGroup(strSectionName) : null;
            IEnumerable<ConfigurationSection> sections = section != null ? new[] { section } :
                group != null ? group.Sections.Cast<ConfigurationSection>() : Enumerable.Empty<ConfigurationSection>();

            bool bChanged = false;
            // Only sections written in this file are changed; ones inherited from machine.config stay.
            foreach (ConfigurationSection curSection in sections.Where(s => s.ElementInformation.IsPresent && s.SectionInformation.IsProtected != bProtect).ToList())
            {
                if (bProtect)
                {
                    curSection.SectionInformation.ProtectSection(PROVIDER_NAME);
                }
                else
                {
                    curSection.SectionInformation.UnprotectSection();
                }
                curSection.SectionInformation.ForceSave = true;
                bChanged = true;
            }

            if (bChanged)
            {
                configuration.Save(ConfigurationSaveMode.Modified);
            }
        }
    }
}
