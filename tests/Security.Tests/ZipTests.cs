using System.IO;
using Utility;
using Xunit;

namespace Security.Tests
{
    public class ZipTests
    {
        [Fact]
        public void CompressFolderThenExtractGivesTheSameFiles()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string src = Path.Combine(root, "src");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "sub", "a.txt"), "alpha");
            string archive = Path.Combine(root, "out.zip");

            Zip.CompressFolder(archive, src);
            Zip.Extract(File.ReadAllBytes(archive), Path.Combine(root, "x"));

            string[] found = Directory.GetFiles(Path.Combine(root, "x"), "a.txt", SearchOption.AllDirectories);
            Assert.Single(found);
            Assert.Equal("alpha", File.ReadAllText(found[0]));
            Directory.Delete(root, true);
        }
    }
}
