using System.IO;
using Xunit;

// The program keeps its state in static fields, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UnionOfflineInstaller.Tests
{
    public static class TestFolder
    {
        /// <summary>
        /// A new empty folder, its path ending with the separator.
        /// </summary>
        public static string Create()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName + Path.DirectorySeparatorChar;
        }
    }
}
