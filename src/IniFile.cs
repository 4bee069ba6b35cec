/*
 * Reads and writes Windows INI files through kernel32 profile-string calls. Reads fill a
 * space-padded string buffer and split the returned null-separated text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

    public class IniFile
    {
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, ExactSpelling = true)]
        private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, string lpReturnString, int nSize, string lpFilename);

        [DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileStringW", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, SetLastError = true, ExactSpelling = true)]
        private static extern int WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFilename);


        public static List<string> GetCategories(string iniFile)
        {
            const int maxsize = 65536;

            string b = new string(' ', maxsize);
            // Null section and key make the call list every section name, each null-terminated,
            // with an extra null at the end.
            GetPrivateProfileString(null, null, null, b, maxsize, iniFile);

            List<string> str = new List<string>(b.Split('\0'));
            // For "a\0b\0\0" plus padding, Split gives "a", "b", "" and the padding; removing the
            // last two leaves "a" and "b".
            str.RemoveRange(str.Count - 2, 2);
            return str;
        }

        public static List<string> GetKeys(string iniFile, string category)
        {
            const int maxsize = 32768;

            string b = new string(' ', maxsize);
            // A null key lists the section's key names in the same layout.
            GetPrivateProfileString(category, null, null, b, maxsize, iniFile);

            List<string> str = new List<string>(b.Split('\0'));
            str.RemoveRange(str.Count - 2, 2);
            return str;
        }

        public static string GetIniFileString(string iniFile, string category, string key, string defaultValue)
        {
            const int maxsize = 4096;

            string b = new string(' ', maxsize);
            GetPrivateProfileString(category, key, defaultValue, b, b.Length, iniFile);
            // The value or default is the text before the first null; padding is dropped.
            return b.Split('\0')[0];
        }

        public static int PutIniFileString(string iniFile, string category, string key, string value)
        {
            // Nonzero means success, zero failure.
            return WritePrivateProfileString(category, key, value, iniFile);
        }
    }
