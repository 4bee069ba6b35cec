/*
 * Builds a package in its constructor by reading the package's section of the INI file at
 * DMData.getIniFileName(). Each key is sorted by its name. StartUpFile sets the startup file, keys
 * beginning with File add a file path, and keys beginning with Module or Parameter are parsed by
 * DMScanner. A parsed entry is kept only when the scan succeeds. Keys that match none of these are
 * ignored, and later keys of the same kind add entries rather than replace them.
 */
namespace GalsaTra.Ini
{
    using System;
    using System.Collections.Generic;

    public class Package
    {
        public string name;
        public string version;
        public string startupFile;
        
        public List<string> files = new List<string>();
        public Modules modules = new Modules();
        public Parameters parameters = new Parameters();

        public Package(string name)
        {
            this.name = name;

            // For example, a package named "Base" reads the section "Package:Base".
            string sectionKey = DMData._PREFIX_PACKAGE + name;
            List<string> listFunc;
            // When GetKeys returns null, the package keeps empty lists and a null startupFile.
            if ((listFunc = IniFile.GetKeys(DMData.getIniFileName(), sectionKey)) != null)
            {
                foreach (string strFuncName in listFunc)
                {
                    // The match is exact and case-sensitive; a key spelled "StartupFile" matches
                    // no branch and is ignored.
                    if (strFuncName == "StartUpFile")
                    {

                        startupFile = IniFile.GetIniFileString(DMData.getIniFileName(), sectionKey, strFuncName, "");

                    }
                    else if (strFuncName.StartsWith("File"))
                    {
                        string fileName = IniFile.GetIniFileString(DMData.getIniFileName(), sectionKey, strFuncName, "");
                        // An empty value, as in "File1=", adds nothing.
                        if (!string.IsNullOrEmpty(fileName))
                        {
                            files.Add(fileName);
                        }

                    }
                    else if (strFuncName.StartsWith("Module"))
                    {
                        string scanString = IniFile.GetIniFileString(DMData.getIniFileName(), sectionKey, strFuncName, "");
                        // Empty values are skipped, and values the scanner cannot parse add no
                        // module.
                        if (!string.IsNullOrEmpty(scanString))
                        {
                            DMScanner scanner = new DMScanner(scanString);
                            Module module;
                            if (scanner.ScanModule(out module))
                            {
                                modules.Add(module);
                            }
                        }
                    }
                    else if (strFuncName.StartsWith("Parameter"))
                    {
                        string scanString = IniFile.GetIniFileString(DMData.getIniFileName(), sectionKey, strFuncName, "");
                        // Same as for modules: empty or unparsable values add no parameter.
                        if (!string.IsNullOrEmpty(scanString))
                        {
                            DMScanner scanner = new DMScanner(scanString);
                            Parameter parameter;
                            if (scanner.ScanParameter(out parameter))
                            {
                                parameters.Add(parameter);
                            }
                        }

                    }
                    
                }
            }
        }
    }
}
