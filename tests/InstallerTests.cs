using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ionic.Zip;
using UnionOfflineInstaller.Classes;
using Xunit;

namespace UnionOfflineInstaller.Tests
{
    public class InstallerTests
    {
        [Fact]
        public void ReadPackageUnpacksTheZipBeforeTheLength()
        {
            string folder = TestFolder.Create();
            byte[] zip;
            using (ZipFile package = new ZipFile())
            using (MemoryStream stream = new MemoryStream())
            {
                package.AddEntry("LOCALE.CS", "TAG: a");
                package.Save(stream);
                zip = stream.ToArray();
            }
            File.WriteAllBytes(folder + "Setup.exe", new byte[] { 77, 90, 1, 2, 3 }.Concat(zip).Concat(BitConverter.GetBytes(zip.Length)).ToArray());
            Installer.TemplateDirectory = folder + "template" + Path.DirectorySeparatorChar;

            Installer.ReadPackage(folder + "Setup.exe");

            Assert.Equal(zip.Length, Installer.CurrentZipLength);
            Assert.Equal("TAG: a", File.ReadAllText(Installer.TemplateDirectory + "LOCALE.CS"));
        }

        [Fact]
        public void CreateWritesTheExecutableWithTheUninstallPackage()
        {
            string folder = TestFolder.Create();
            Installer.TemplateDirectory = folder;
            Installer.CurrentZipLength = 100;
            File.WriteAllText(folder + "UCORE32.DLL", "core");
            File.WriteAllText(folder + "LOCALE.CS", "TAG: a");
            byte[] running = File.ReadAllBytes(Application.ExecutablePath);

            Assert.True(Uninstaller.Create(folder + "Uninstall.exe", new byte[] { 1, 2, 3 }));

            byte[] output = File.ReadAllBytes(folder + "Uninstall.exe");
            int exeLength = running.Length - 104;
            int zipLength = BitConverter.ToInt32(output, output.Length - 4);
            Assert.Equal(exeLength + zipLength + 4, output.Length);
            Assert.Equal(running.Take(exeLength), output.Take(exeLength));
            using (ZipFile package = ZipFile.Read(new MemoryStream(output, exeLength, zipLength)))
            using (MemoryStream archive = new MemoryStream())
            using (MemoryStream script = new MemoryStream())
            {
                Assert.Equal(new[] { "UCORE32.DLL", "LOCALE.CS", "Archive.zip" }, package.EntryFileNames);
                package["Archive.zip"].Extract(archive);
                archive.Position = 0;
                ZipFile.Read(archive)["DEL.CS"].Extract(script);
                Assert.Equal(new byte[] { 1, 2, 3 }, script.ToArray());
            }
        }
    }
}
