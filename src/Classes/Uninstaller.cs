/*
 * Builds an uninstaller executable from the running program's own file. Create trims the appended
 * payload off a copy of that file and patches strings and icons in the copy with byte-pattern
 * search and replace. It then appends a new zip of template files plus an inner archive of the
 * uninstall data, and finally the zip's byte count as a 4-byte integer, the same tail layout that
 * ReallocBinaryData strips. Both archive builders share the temporary file arc.tmp in the template
 * directory, so each must read it back before the next one saves.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;

namespace UnionOfflineInstaller.Classes;

public static class Uninstaller
{
    /// <summary>
    /// Matches text against the low byte of each UTF-16LE character and skips the high bytes, so
    /// "RUN.CS" (6 chars) spans 12 bytes and the scan stops 12 bytes before the end. Returns the
    /// start offset, or -1.
    /// </summary>
    private static int SearchUTF16(byte[] binaryData, string text, int startIndex = 0)
    {
        var txt = Encoding.ASCII.GetBytes(text);

        var endIndex = binaryData.Length - txt.Length*2;

        for (var i = startIndex; i < endIndex; i++)
        {
            for (var j = 0; j < txt.Length; j++)
            {
                if (binaryData[i + j*2] != txt[j])
                    break;

                if (j == txt.Length - 1)
                    return i;
            }
        }

        return -1;
    }
    /// <summary>
    /// Byte-for-byte match of the ASCII form of text, returning the first offset at or after
    /// startIndex, or -1.
    /// </summary>
    private static int SearchASCII(byte[] binaryData, string text, int startIndex = 0)
    {
        var txt = Encoding.ASCII.GetBytes(text);

        var endIndex = binaryData.Length - txt.Length;

        for (var i = startIndex; i < endIndex; i++)
        {
            for (var j = 0; j < txt.Length; j++)
            {
                if (binaryData[i + j] != txt[j])
                    break;

                if (j == txt.Length - 1)
                    return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Same scan as SearchASCII but with a raw byte pattern, used to find icon images.
    /// </summary>
    private static int Search(byte[] binaryData, byte[] pattern, int startIndex = 0)
    {
        var endIndex = binaryData.Length - pattern.Length;

        for (var i = startIndex; i < endIndex; i++)
        {
            for (var j = 0; j < pattern.Length; j++)
            {
                if (binaryData[i + j] != pattern[j])
                    break;

                if (j == pattern.Length - 1)
                    return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Writes only the low bytes of the new text over each match, so old bytes past its length stay
    /// as they were. Moving startIndex past the old text keeps a replacement from being matched
    /// again; looped false stops after the first hit.
    /// </summary>
    private static void ReplaceUTF16(byte[] binData, string textOld, string textNew, int startIndex, bool looped = true)
    {
        while (startIndex != -1)
        {
            var position = SearchUTF16(binData, textOld, startIndex);

            if (position == -1)
                break;

            startIndex = position + textOld.Length*2;

            var newTxt = Encoding.ASCII.GetBytes(textNew);

            for (var i = 0; i < newTxt.Length; i++)
                binData[position + i*2] = newTxt[i];

            if (looped == false)
                break;
        }
    }


    private static void ReplaceUTF16(byte[] binData, string textOld, string textNew, bool looped = true)
    {
        ReplaceUTF16(binData, textOld, textNew, 0, looped);
    }

    /// <summary>
    /// Single-byte twin of the UTF-16 replace: same loop, with the step past each match equal to
    /// textOld.Length.
    /// </summary>
    private static void ReplaceASCII(byte[] binData, string textOld, string textNew, int startIndex, bool looped = true)
    {
        while (startIndex != -1)
        {
            var position = SearchASCII(binData, textOld, startIndex);

            if (position == -1)
                break;

            startIndex = position + textOld.Length;

            var newTxt = Encoding.ASCII.GetBytes(textNew);

            for (var i = 0; i < newTxt.Length; i++)
                binData[position + i] = newTxt[i];

            if (looped == false)
                break;
        }
    }

    private static void ReplaceASCII(byte[] binData, string textOld, string textNew, bool looped = true)
    {
        ReplaceASCII(binData, textOld, textNew, 0, looped);
    }

    /// <summary>
    /// Copies resource from resourceOffset onward over each occurrence of pattern. The loop ends
    /// once no match remains after the last one replaced.
    /// </summary>
    private static void ReplaceResource(byte[] binData, byte[] pattern, byte[] resource, int resourceOffset = 0)
    {
        var position = Search(binData, pattern);

        while (position != -1)
        {
            var startIndex = Search(binData, pattern, position);
            if (startIndex == -1)
                break;

            for (var i = resourceOffset; i < resource.Length; i++)
                binData[position + i - resourceOffset] = resource[i];

            // Search on after this match, or a resource equal to the pattern (the uninstaller's
            // own icons) would be found at the same spot for ever.
            position = Search(binData, pattern, startIndex + 1);
        }
    }

    /// <summary>
    /// Every occurrence is rewritten. "DEL.CS" has the same length as "RUN.CS" and matches the
    /// entry name CreateInstallerArchive uses. The 12-character "Uninstaller\0" overwrites the
    /// first 12 of 17 characters, leaving the last five old characters after the NUL.
    /// </summary>
    private static void ReplaceHeaders(byte[] binaryData)
    {
        // Replace Actions
        ReplaceUTF16(binaryData, "RUN.CS", "DEL.CS");

        // Replace Localized texts
        ReplaceUTF16(binaryData, "Offline installer", "Uninstaller\0");

        // Replace header binary
        ReplaceASCII(binaryData, "Offline installer", "Uninstaller\0");
    }

    /// <summary>
    /// The offset 22 equals a 6-byte .ico header plus one 16-byte directory entry, so copying
    /// starts where a single-image icon's image data begins and lands on the matched prototype
    /// image.
    /// </summary>
    private static void ReplaceIcon(byte[] binaryData)
    {
        ReplaceResource(binaryData, Properties.Resources.Icon_EntryProto_1, Properties.Resources.Icon_Entry_1_ico,
            22);
        ReplaceResource(binaryData, Properties.Resources.Icon_EntryProto_2, Properties.Resources.Icon_Entry_2_ico,
            22);
        ReplaceResource(binaryData, Properties.Resources.Icon_EntryProto_3, Properties.Resources.Icon_Entry_3_ico,
            22);
        ReplaceResource(binaryData, Properties.Resources.Icon_EntryProto_4, Properties.Resources.Icon_Entry_4_ico,
            22);
        ReplaceResource(binaryData, Properties.Resources.Icon_EntryProto_5, Properties.Resources.Icon_Entry_5_ico,
            22);
        ReplaceResource(binaryData, Properties.Resources.Icon_EntryProto_6, Properties.Resources.Icon_Entry_6_ico,
            22);
        ReplaceResource(binaryData, Properties.Resources.Icon_EntryProto_7, Properties.Resources.Icon_Entry_7_ico,
            22);
    }

    /// <summary>
    /// Retries up to 30 times with 100 ms pauses (about 3 seconds) when the file cannot be opened,
    /// then gives null. StreamWriter creates the file or overwrites an existing one.
    /// </summary>
    private static BinaryWriter OpenStream(string outputName)
    {
        BinaryWriter stream;

        for (var i = 0; i < 30; i++)
        {
            try
            {
                stream = new BinaryWriter(new StreamWriter(outputName).BaseStream);
            }
            catch (Exception)
            {
                Thread.Sleep(100);
                continue;
            }

            if (stream != null)
                return stream;
        }

        return null;
    }

    private static void Write(BinaryWriter writer, byte[] binData, int length = -1)
    {
        if (length == -1)
            length = binData.Length;

        writer.Write(binData, 0, length);
    }

    /// <summary>
    /// Drops the trailing zip of Installer.CurrentZipLength bytes plus the 4-byte length after it.
    /// For a 1000-byte file with a 300-byte zip, 696 bytes are kept.
    /// </summary>
    private static byte[] ReallocBinaryData(byte[] binData)
    {
        var newBinData = new byte[binData.Length - Installer.CurrentZipLength - 4];
        for (var i = 0; i < newBinData.Length; i++)
            newBinData[i] = binData[i];

        return newBinData;
    }

    /// <summary>
    /// Holds a single DEL.CS entry with the uninstall data. It is saved to arc.tmp and read back
    /// into memory because WriteZipResource overwrites that file afterwards.
    /// </summary>
    private static byte[] CreateInstallerArchive(byte[] uninstallData)
    {
        using (var zip = new ZipFile())
        {
            zip.AddEntry("DEL.CS", uninstallData);

            var tempSFXFile = Installer.TemplateDirectory + "arc.tmp";

            zip.Save(tempSFXFile);

            // Read binaryData from temporary slf zip and close that
            var arcStream = new BinaryReader(new StreamReader(tempSFXFile).BaseStream);

            var binaryData = arcStream.ReadBytes((int) arcStream.BaseStream.Length);

            arcStream.Close();

            return binaryData;
        }
    }

    private static string GetArchiveName()
    {
        // Example: "setup.exe" becomes "SETUP.ZIP"; the name is upper-cased first so the ".EXE"
        // replace matches any casing.
        return Installer.CreateFileInfo(Application.ExecutablePath).Name.ToUpper().Replace(".EXE", ".ZIP");
    }

    /// <summary>
    /// Appends an outer zip of UCORE32.DLL, LOCALE.CS and the inner Archive.zip. It returns the
    /// number of bytes written, which equals the zip's size.
    /// </summary>
    private static int WriteZipResource(BinaryWriter writer, byte[] uninstallData)
    {
        // Create Archive.zip as bytes
        var sfxZip = CreateInstallerArchive(uninstallData);

        // Recorded before writing so the return value counts only the zip bytes.
        var oldPosition = (int) writer.BaseStream.Position;

        using (var sfx = new ZipFile())
        {
            // Add resource
            sfx.AddFile(Installer.TemplateDirectory + "UCORE32.DLL", "");
            // An empty directory path puts the files at the archive root.
            sfx.AddFile(Installer.TemplateDirectory + "LOCALE.CS", "");
            sfx.AddEntry("Archive.zip", sfxZip);

            var tempSFXFile = Installer.TemplateDirectory + "arc.tmp";
            sfx.Save(tempSFXFile);

            // Read binaryData from temporary slf zip and close that
            var arcStream = new BinaryReader(new StreamReader(tempSFXFile).BaseStream);

            var binaryData = arcStream.ReadBytes((int) arcStream.BaseStream.Length);

            arcStream.Close();

            writer.Write(binaryData);
        }

        return (int) writer.BaseStream.Position - oldPosition;
    }

    public static bool Create(string outputName, byte[] uninstallData)
    {
        // Opened before any reading so a locked output path returns false without further work.
        var writer = OpenStream(outputName);
        if (writer == null)
            return false;

        // Read binary data for Installer base
        var reader = new BinaryReader(new StreamReader(Application.ExecutablePath).BaseStream);
        var length = (int) reader.BaseStream.Length;
        var binData = reader.ReadBytes(length);
        reader.Close();

        try
        {
            // The copy must be trimmed before patching so searches and replacements never touch
            // the old payload.
            binData = ReallocBinaryData(binData);

            ReplaceHeaders(binData);

            ReplaceIcon(binData);

            writer.Write(binData);

            var bytesWritten = WriteZipResource(writer, uninstallData);

            // Writing an int writes 4 bytes, giving the file the same zip-then-length tail that
            // ReallocBinaryData removes.
            writer.Write(bytesWritten);
        }
        catch (Exception ex)
        {
            // Any failure in trimming, patching or writing is shown to the user and reported as
            // false after the writer is closed.
            MessageBox.Show(ex.Message);
            writer.Close();

            return false;
        }

        writer.Close();

        return true;
    }
}
