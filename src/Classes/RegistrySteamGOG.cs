/*
 * Finds install folders in the local machine registry: GetInstallationDirectories pairs each fixed
 * subkey path with the value name at the same index and asks ReadRegistry for it. Each non-empty
 * result gets a trailing backslash and is collected.
 */
using Microsoft.Win32;
using System.Collections.Generic;
using System.Linq;

namespace UnionOfflineInstaller.Classes
{
    public static class RegistrySteamGOG
    {
        /// <summary>
        /// Must match InstallationKeys in length and order, since index i of one pairs with index i
        /// of the other.
        /// </summary>
        private static string[] InstallationPaths = new string[]{
            @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Steam App 65540",
            @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Steam App 39510",
            @"SOFTWARE\WOW6432Node\GOG.com\Games\1207658682",
            @"SOFTWARE\WOW6432Node\GOG.com\Games\1207658718"
        };

        private static string[] InstallationKeys = new string[]{
            "InstallLocation",
            "InstallLocation",
            "Path",
            "Path"
        };

        /// <summary>
        /// Tries the 32-bit view, then the 64-bit view, and returns null if neither has both the
        /// subkey and the value.
        /// </summary>
        public static object ReadRegistry(string path, string key)
        {
            using (RegistryKey localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
            {
                using (RegistryKey registryKey = localKey.OpenSubKey(path))
                {
                    if (registryKey != null)
                    {
                        object value = registryKey.GetValue(key);
                        if (value != null)
                        {
                            return value;
                        }
                    }
                }
            }

            // Reached only when the 32-bit view lacks the subkey or the value.
            using (RegistryKey localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            {
                using (RegistryKey registryKey = localKey.OpenSubKey(path))
                {
                    if (registryKey != null)
                    {
                        object value = registryKey.GetValue(key);
                        if (value != null)
                        {
                            return value;
                        }
                    }
                }
            }

            return null;
        }

        public static List<string> GetInstallationDirectories()
        {
            List<string> directories = new List<string>();
            // Paths with no value in either view are skipped, so the list can be empty.
            for (int i = 0; i < InstallationPaths.Length; i++)
            {
                string path = InstallationPaths[i];
                string key = InstallationKeys[i];

                object value = ReadRegistry(path, key);

                if (value != null)
                {
                    string directory = (string)value;

                    if (directory != null && directory.Length > 0)
                    {
                        // For example, "C:\Games\X" becomes "C:\Games\X\", and a path already
                        // ending in a backslash is kept as is, so file names can be appended
                        // directly.
                        if (directory.Last() != '\\')
                        {
                            directory += "\\";
                        }

                        directories.Add(directory);
                    }
                }
            }

            return directories;
        }
    }
}
