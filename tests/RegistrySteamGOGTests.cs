using Microsoft.Win32;
using UnionOfflineInstaller.Classes;
using Xunit;

namespace UnionOfflineInstaller.Tests
{
    public class RegistrySteamGOGTests
    {
        [Fact]
        public void GetInstallationDirectoriesReadsTheKeysInOrder()
        {
            const string steam = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Steam App 39510";
            const string gog = @"SOFTWARE\WOW6432Node\GOG.com\Games\1207658682";
            try
            {
                Registry.LocalMachine.CreateSubKey(gog).SetValue("Path", @"D:\GOG\Gothic\");
                Registry.LocalMachine.CreateSubKey(steam).SetValue("InstallLocation", @"C:\Steam\Gothic II");

                Assert.Equal(new[] { @"C:\Steam\Gothic II\", @"D:\GOG\Gothic\" }, RegistrySteamGOG.GetInstallationDirectories());
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(steam, false);
                Registry.LocalMachine.DeleteSubKeyTree(gog, false);
            }
        }
    }
}
