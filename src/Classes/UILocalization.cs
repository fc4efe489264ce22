/*
 * Loads localization text into one shared static table of tags, where each tag holds at most one
 * string per upper-case language code, and answers lookups by tag and current language. MergeFile
 * reads a file as UTF-8 and hands it to ParseBuffer, which adds tags and values through InsertTag
 * and InsertValue. FindValue and FindLocalValue read the table afterwards. InitLanguage restores
 * the language code saved by SaveLanguage. When no code is saved, InitSystemLanguage picks one
 * from the command line or the culture, and SaveLanguage then stores it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace UnionOfflineInstaller.Classes
{
    /// <summary>
    /// Моментальный снимок значения данного языка
    /// </summary>
    public class UILocalizationValue
    {
        /// <summary>
        /// Язык - ключ
        /// </summary>
        public string Language;
        /// <summary>
        /// Значение
        /// </summary>
        public string Value;
    }

    /// <summary>
    /// Таблица значений элемента
    /// </summary>
    public class UILocalizationTag
    {
        /// <summary>
        /// Возвращает ссылку на значение локализации
        /// </summary>
        public UILocalizationValue FindValue(string lang)
        {
            foreach (UILocalizationValue value in Values)
            {
                // Stored codes are upper-case because InsertValue upper-cases them, so
                // upper-casing the argument makes the match case-insensitive; the first match in
                // insertion order is returned.
                if (value.Language == lang.ToUpper())
                    return value;
            }
            return null;
        }

        /// <summary>
        /// Имя таблицы
        /// </summary>
        public string TagName;
        /// <summary>
        /// Значения указанные для данной таблицы
        /// </summary>
        public List<UILocalizationValue> Values = new List<UILocalizationValue>();
    }

    /// <summary>
    /// Локальная таблица
    /// </summary>
    public class UILocalizationTable
    {
        /// <summary>
        /// Возвращает ссылку на таблицу по её имени
        /// </summary>
        public UILocalizationTag FindTag(string tagName)
        {
            foreach (UILocalizationTag tt in Tags)
            {
                // Tag names are stored upper-case by InsertTag, so a lookup for "title" finds
                // "TITLE".
                if (tt.TagName == tagName.ToUpper())
                    return tt;
            }
            return null;
        }

        public List<UILocalizationTag> Tags = new List<UILocalizationTag>();
    }

    /// <summary>
    /// Локализация
    /// </summary>
    public class UILocalization
    {
        public static string LocalizationFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Union\\System\\locale.cs";

        public static string CurrentLanguage = "RUS";

        /// <summary>
        /// Shared by every static method and only ever added to, so merging several files
        /// accumulates entries rather than replacing them.
        /// </summary>
        private static UILocalizationTable localizationTable = new UILocalizationTable();

        public static bool ParseBuffer(string buffer){

            // Removing carriage returns lets both CRLF and LF text split into the same lines.
            string[] strings = buffer.Replace("\r", "").Split('\n');
            string tagName = null;
            // Lines before the first tag header are ignored. A value line needs at least five
            // characters: "ENG: Install" gives language "ENG" (characters 0–2) and value "Install"
            // (from index 5).
            for (int i = 0; i < strings.Length; i++)
            {
                string ls = strings[i];
                if (ls.StartsWith("//"))
                    continue;
                // A header is exactly "TAG: " followed by the name, so the name starts at index 5.
                if (ls.StartsWith("TAG: "))
                {
                    tagName = ls.Substring(5).ToUpper();
                    UILocalization.InsertTag(tagName);
                }
                else if (tagName != null && ls.Trim().Length > 0)
                    UILocalization.InsertValue(tagName, ls.Substring(5), ls.Substring(0, 3).ToUpper());
            }
            // There is no false result here; malformed lines surface as exceptions instead.
            return true;
        }

        public static int GetCurrentCodePage()
        {
            // Codes are matched case-sensitively, and any code not listed falls back to 1252.
            switch (CurrentLanguage)
            {
                case "RUS":
                    return 1251;
                case "ENG":
                    return 1252;
                case "GER":
                    return 1252;
                case "POL":
                    return 1250;
            }
            return 1252;
        }

        public static bool MergeFile(string file)
        {
            FileInfo f = Installer.CreateFileInfo(file);

            // A missing file yields false without touching the table.
            if (f == null || !f.Exists)
                return false;

            using (StreamReader sr = new StreamReader(f.OpenRead(), Encoding.UTF8))
                return ParseBuffer(sr.ReadToEnd());
        }

        public static bool LocalizationInit()
        {
            return MergeFile(LocalizationFile);
        }

        public static void LocalizationSave()
        {
        }

        /// <summary>
        /// Возвращает значение
        /// </summary>
        public static string FindValue(string tagName, string langName)
        {
            // Lookup order is the requested language, then the first value of the tag whose text
            // is not null. A tag that is missing entirely yields "#" plus the name exactly as
            // passed, e.g. FindValue("title", "ENG") returns "#title".
            UILocalizationTag tt = localizationTable.FindTag(tagName);
            if (tt != null)
            {
                UILocalizationValue ttv = tt.FindValue(langName);
                if (ttv != null)
                    return ttv.Value;
                foreach (UILocalizationValue value in tt.Values)
                {
                    if (value.Value != null)
                        return value.Value;
                }
            }
            return "#" + tagName;
        }

        /// <summary>
        /// Вводит значение
        /// </summary>
        public static void InsertValue(string tagName, string localValue, string langName)
        {
            // Values for a tag that has not been inserted are silently dropped, which is why
            // ParseBuffer inserts the tag first.
            UILocalizationTag tt = localizationTable.FindTag(tagName);
            if (tt != null)
            {
                UILocalizationValue ttv = tt.FindValue(langName);
                // The first value for a language wins; later duplicates, including those from
                // later merged files, are ignored.
                if (ttv != null)
                    return;
                ttv = new UILocalizationValue();
                // Turns the two-character sequence backslash-n from the file into a real line
                // break.
                ttv.Value = localValue.Replace("\\n", "\n");
                ttv.Language = langName.ToUpper();
                tt.Values.Add(ttv);
            }
        }

        /// <summary>
        /// Вставляет таблицу
        /// </summary>
        public static void InsertTag(string tagName)
        {
            // Inserting an existing name again is a no-op, so a tag repeated across files keeps
            // its earlier values.
            UILocalizationTag tt = localizationTable.FindTag(tagName);
            if (tt != null)
                return;
            tt = new UILocalizationTag();
            tt.TagName = tagName.ToUpper();
            localizationTable.Tags.Add(tt);
        }

        /// <summary>
        /// Ищет значение для данного языка
        /// </summary>
        public static string FindLocalValue(string tagName)
        {
            return FindValue(tagName, CurrentLanguage);
        }
        /// <summary>
        /// инициализирует системный язык
        /// </summary>
        public static void InitSystemLanguage()
        {
            // A LANGUAGE variable is taken as given, not upper-cased, and returns before the
            // selector dialog appears.
            string lng = Program.CmdLine.GetVariableString("LANGUAGE");
            if (lng != null)
            {
                UILocalization.CurrentLanguage = lng;
                return;
            }

            string cult = System.Globalization.CultureInfo.CurrentCulture.Name.ToUpper();
            // This is a substring test on the upper-case culture name, so "ru-RU" matches through
            // either part.
            if (cult.Contains("RU"))
                UILocalization.CurrentLanguage = "RUS";
            else
                if (cult.Contains("GE") || cult.Contains("DE"))
                    UILocalization.CurrentLanguage = "GER";
                else
                    if (cult.Contains("PL"))
                        UILocalization.CurrentLanguage = "POL";
                    else
                        UILocalization.CurrentLanguage = "ENG";
            // Shown modally after a default has been set from the culture.
            UILanguageSelector lf = new UILanguageSelector();
            lf.ShowDialog();
        }

        /// <summary>
        /// Инициализирует текущий язык
        /// </summary>
        public static void InitLanguage()
        {
            FileInfo f = new FileInfo(Program.System + "Language.cs");

            // On the first run the directory is created and the chosen language is saved, so later
            // runs take the read path below.
            if (!f.Exists)
            {
                if (!f.Directory.Exists)
                    f.Directory.Create();

                InitSystemLanguage();
                SaveLanguage();
                return;
            }

            StreamReader sr = f.OpenText();
            // The whole file content becomes the code. SaveLanguage writes it with no newline, so
            // the value round-trips unchanged.
            CurrentLanguage = sr.ReadToEnd();
            sr.Close();
        }

        /// <summary>
        /// Сохраняет текущий язык
        /// </summary>
        public static void SaveLanguage()
        {
            FileInfo f = new FileInfo(Program.System + "Language.cs");

            if (!f.Exists)
                if (!f.Directory.Exists)
                    f.Directory.Create();

            // Overwrites any previous content with just the current code.
            StreamWriter sw = new StreamWriter(f.FullName);
            sw.Write(CurrentLanguage);
            sw.Close();
        }

        /// <summary>
        /// Проверяет существует ли файл с выбранным языком
        /// </summary>
        public static bool LanguageFileIsExists()
        {
            return new FileInfo(Program.System + "Language.cs").Exists;
        }
    }
}
