/*
 * Builds one category from the INI file. It reads every key in the category's own section and
 * treats each non-empty value as a package name, skipping the key named version in any letter
 * case. It then reads each package's Version value from that package's own section before adding
 * the package.
 */
namespace GalsaTra.Ini
{
    using System;
    using System.Collections.Generic;

    
    public class Category
    {
        public string name;
        public string version;

        public Packages packages = new Packages();

        public Category(string name )
        {
            this.name = name;

            // The category section name and the package section names use different prefixes, so
            // one name can appear in both kinds of section without clashing.
            string categoryName = DMData._PREFIX_CATEGORY + name;
            List<string> listPackage;
            if ((listPackage = IniFile.GetKeys(DMData.getIniFileName(), categoryName)) != null)
            {
                foreach (string strPackageName in listPackage)
                {
                    string strPackageTemp;

                    strPackageTemp = IniFile.GetIniFileString(DMData.getIniFileName(), categoryName, strPackageName, "");
                    // Keys with an empty value never become packages, and a package section
                    // without a Version key leaves an empty string.
                    if (!string.IsNullOrEmpty(strPackageTemp))
                    {
                        // Keyがバージョンのときは飛ばす
                        if (strPackageName.ToLower() == "version")
                        {
                            continue;
                        }

                        // Package に対するセクションの名前
                        Package package = new Package(strPackageTemp);

                        string packageSectionName = DMData._PREFIX_PACKAGE + strPackageTemp;

                        string version = IniFile.GetIniFileString(DMData.getIniFileName(), packageSectionName, "Version", "");
                        package.version = version;
                        packages.Add(package);
                    }
                }
            }

        }
    }

}
