using System.IO;
using UnionOfflineInstaller.Classes;
using Xunit;

namespace UnionOfflineInstaller.Tests
{
    public class UILocalizationTests
    {
        private static bool Merge(string text)
        {
            string file = TestFolder.Create() + "LOCALE.CS";
            File.WriteAllText(file, text);
            return UILocalization.MergeFile(file);
        }

        [Fact]
        public void InitLanguageSavesTheArgumentAndReadsItBack()
        {
            Program.System = TestFolder.Create() + "System" + Path.DirectorySeparatorChar;
            Program.CmdLine = new CommandLine(new[] { "-language:POL" });

            UILocalization.InitLanguage();
            Assert.Equal("POL", File.ReadAllText(Program.System + "Language.cs"));

            UILocalization.CurrentLanguage = "RUS";
            UILocalization.InitLanguage();
            Assert.Equal("POL", UILocalization.CurrentLanguage);
        }

        [Fact]
        public void FindLocalValueFallsBackToAnotherLanguageThenToTheName()
        {
            Assert.True(Merge("TAG: j3First\nRUS: Один\nENG: One\\nline\nTAG: j3Second\nRUS: Два\n"));
            UILocalization.CurrentLanguage = "ENG";

            Assert.Equal("One\nline", UILocalization.FindLocalValue("j3First"));
            Assert.Equal("Два", UILocalization.FindLocalValue("j3Second"));
            Assert.Equal("#j3Missing", UILocalization.FindLocalValue("j3Missing"));
        }

        [Fact]
        public void ParseBufferSkipsCommentsAndKeepsTheFirstValue()
        {
            Merge("TAG: rulesA\n// ENG: comment\nTAG: rulesB\nENG: B\nTAG: rulesA\nENG: A\n");
            Merge("TAG: rulesA\nENG: later\n");

            Assert.Equal("A", UILocalization.FindValue("rulesA", "ENG"));
            Assert.Equal("A", UILocalization.FindValue("rulesA", "GER"));
            Assert.Equal("B", UILocalization.FindValue("RULESB", "eng"));
            Assert.False(UILocalization.MergeFile(TestFolder.Create() + "absent.cs"));
        }

        [Fact]
        public void GetCurrentCodePageFallsBackTo1252()
        {
            UILocalization.CurrentLanguage = "POL";
            Assert.Equal(1250, UILocalization.GetCurrentCodePage());
            UILocalization.CurrentLanguage = "rus";
            Assert.Equal(1252, UILocalization.GetCurrentCodePage());
        }
    }
}
