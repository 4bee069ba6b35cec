/*
 * Loads the program's setup from an INI file named after the executable and kept beside it, and
 * holds the results in static fields that the whole program shares. IniFileRead rebuilds
 * categories from sections whose names carry the "Category:" prefix, then reads the site base URL.
 * ConfigFileRead and ConfigFileWrite load or save each module's defaultSelected flag in a separate
 * config file, walking every category, package and module. _programPath is set only by
 * getIniFileName, which IniFileRead calls, so a read of the INI file must come before either
 * config method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Media.Media3D;
namespace GalsaTra.Ini
{
    public class DMData
    {
        public const string _INI_FILE_NAME = "IniFileTest.INI";
        public const string _CONFIG_FILE_NAME = "ConfigFile.INI";
        public const string _PREFIX_CATEGORY = "Category:";
        public const string _PREFIX_PACKAGE = "Package:";
        public const string _DEFAULT_SITE_BASE_URL_ = "https://download.welrezo.com/software";

        /// <summary>
        /// Shared by the whole program; IniFileRead clears categories and refills them.
        /// </summary>
        public static Categories categories = new Categories();
        public static SiteData siteData = new SiteData();
        public static DialogData dialogData = new DialogData();

        /// <summary>
        /// Stays null until getIniFileName first runs; that call also sets _programPath.
        /// </summary>
        public static string _sIniFileFullName = null;

        public static string _programPath;

        public static bool IniFileRead()
        {
            // Cleared first, so a repeated read replaces the list instead of adding to it. The
            // list is also left empty when the file is missing and false is returned.
            categories.Clear();

            string fileName = getIniFileName();

            if (!File.Exists(fileName))
            {
                return false;
            }

            List<string> listCategory = IniFile.GetCategories(fileName);
            if (listCategory.Count > 0)
            {
                foreach (string categoryName in listCategory)
                {
                    // Only sections with the prefix become categories; for example,
                    // "Category:Tools" yields a category named "Tools".
                    if (categoryName.StartsWith(_PREFIX_CATEGORY))
                    {
                        Category category = new Category(categoryName.Replace(_PREFIX_CATEGORY, ""));
                        // Version is an empty string when the section has no Version key.
                        string version = IniFile.GetIniFileString(fileName, categoryName, "Version", "");
                        category.version = version;
                        categories.Add(category);
                    }
                }
            }

            // The current baseURL is passed as the default, so it is kept when the Site section
            // lacks the key.
            siteData.baseURL = IniFile.GetIniFileString(fileName, "Site", "baseURL", siteData.baseURL);
            return true;
        }

        public static void ConfigFileWrite()
        {
            // Stores "1" or "0" under the module's name, in the section "Package:" plus the
            // package name, the same section name Package reads in the INI file.
            ForEachModule((fileName, section, module) => IniFile.PutIniFileString(fileName, section, module.name, module.defaultSelected ? "1" : "0"));
        }

        public static void ConfigFileRead()
        {
            // The module's current value is the default, so a missing key leaves it unchanged; any
            // stored value other than "1" gives false.
            ForEachModule((fileName, section, module) => module.defaultSelected = IniFile.GetIniFileString(fileName, section, module.name, module.defaultSelected ? "1" : "0") == "1");
        }

        // A module's choice is kept in its package's section of the config file beside the program.
        private static void ForEachModule(Action<string, string, Module> action)
        {
            string fileName = Path.Combine(_programPath, _CONFIG_FILE_NAME);
            foreach (Category category in categories)
            {
                foreach (Package package in category.packages)
                {
                    foreach (Module module in package.modules)
                    {
                        action(fileName, _PREFIX_PACKAGE + package.name, module);
                    }
                }
            }
        }

        public static string getIniFileName()
        {
            // The path is built once; later calls return the cached value.
            if (string.IsNullOrEmpty(_sIniFileFullName))
            {
                getIniFileNameFromEXE(out _programPath, out string fileName);

                _sIniFileFullName = Path.Combine(_programPath, fileName);
            }

            return _sIniFileFullName;
        }
        private static bool getIniFileNameFromEXE(out string programPath, out string fileName)
        {
            programPath = fileName = null;
            // プロセス名取得
            Assembly asmb = Assembly.GetEntryAssembly();
            if (asmb == null)
            {
                return false;
            }
            programPath = System.IO.Path.GetDirectoryName(asmb.Location);
            fileName = Path.GetFileNameWithoutExtension(asmb.Location);

            // Drops an optional run of spaces followed by a parenthesised number. For example,
            // "Setup (2)" becomes "Setup", which the next step turns into "Setup.ini".
            fileName = Regex.Replace(fileName, @"[ ]*\(\d*\)", "");

            fileName = fileName + ".ini";

            return true;
        }
    }
}
