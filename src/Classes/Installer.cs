using System;
using System.IO;
using Ionic.Zip;

namespace UnionOfflineInstaller.Classes
{
    /// <summary>
    /// The package is a zip written after the executable, then the zip's length as an Int32.
    /// </summary>
    public static class Installer
    {
        /// <summary>
        /// DotNetZip names entries by Path.GetFileName, so the folder ends with the platform's
        /// own separator.
        /// </summary>
        public static string TemplateDirectory = Path.Combine(Path.GetTempPath(), "UnionOfflineInstaller") + Path.DirectorySeparatorChar;

        public static int CurrentZipLength;

        public static FileInfo CreateFileInfo(string path)
        {
            return new FileInfo(path);
        }

        public static DirectoryInfo CreateDirectoryInfo(string path)
        {
            return new DirectoryInfo(path);
        }

        /// <summary>
        /// Unpacks the package of the given file into TemplateDirectory.
        /// </summary>
        public static void ReadPackage(string file)
        {
            byte[] data = File.ReadAllBytes(file);
            CurrentZipLength = BitConverter.ToInt32(data, data.Length - 4);
            using (ZipFile zip = ZipFile.Read(new MemoryStream(data, data.Length - 4 - CurrentZipLength, CurrentZipLength)))
                zip.ExtractAll(TemplateDirectory, ExtractExistingFileAction.OverwriteSilently);
        }

        /// <summary>
        /// Returns the bytes of an entry of the package's Archive.zip.
        /// </summary>
        public static byte[] ReadArchiveEntry(string name)
        {
            using (ZipFile zip = ZipFile.Read(TemplateDirectory + "Archive.zip"))
            using (MemoryStream stream = new MemoryStream())
            {
                zip[name].Extract(stream);
                return stream.ToArray();
            }
        }
    }
}
