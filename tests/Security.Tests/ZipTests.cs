/*
 * Drives the Zip utility through a fresh temp tree per test. The constructor writes src/top.txt,
 * src/sub/a.txt and src/sub/b.log, and Dispose deletes the whole tree. Tests compress that tree in
 * several ways, then list, read and extract the results. Listings are compared, sorted ordinally,
 * against expected names such as Flat. Other cases cover missing inputs, passwords, extension
 * filters, entry-name case, rooted entry names and name sanitizing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ionic.Zip;
using Utility;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// Zip builds archive folders by cutting "parent\" off Windows paths. Under Mono the paths use
    /// '/', so that cut never matches and every file of a folder lands at the archive root
    /// (flattened); these tests check that behaviour, run with MONO_IOMAP=all.
    /// </summary>
    public class ZipTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "zipt_" + Guid.NewGuid().ToString("N"));
        private readonly string src;
        /// <summary>
        /// The expected listing of flattened src, in ordinal order so that it compares with Sorted.
        /// </summary>
        private static readonly string[] Flat = { "a.txt", "b.log", "top.txt" };

        public ZipTests()
        {
            src = Path.Combine(root, "src");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            // Leading and trailing spaces and a CRLF let the trimming of the content reader show.
            File.WriteAllText(Path.Combine(src, "top.txt"), "  top text \r\n");
            File.WriteAllText(Path.Combine(src, "sub", "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(src, "sub", "b.log"), "beta");
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        private string P(params string[] parts)
        {
            // Prepends root to the parts, e.g. P("src", "sub") is root/src/sub.
            return Path.Combine(new[] { root }.Concat(parts).ToArray());
        }

        private static List<string> Sorted(IEnumerable<string> names)
        {
            List<string> list = names.ToList();
            list.Sort(StringComparer.Ordinal);
            return list;
        }

        [Fact]
        public void CompressFolderThenExtractGivesTheSameFiles()
        {
            string archive = P("out.zip");

            Zip.CompressFolder(archive, src);
            Zip.Extract(File.ReadAllBytes(archive), P("x"));

            // Searched recursively, since where a.txt lands depends on flattening.
            string[] found = Directory.GetFiles(P("x"), "a.txt", SearchOption.AllDirectories);
            Assert.Single(found);
            Assert.Equal("alpha", File.ReadAllText(found[0]));
            Assert.Equal(Flat, Sorted(Zip.GetFileListing(archive)));
        }

        [Fact]
        public void CompressFilesAndFoldersWithAndWithoutTempCopy()
        {
            List<string> things = new List<string> { P("src", "top.txt"), P("src", "sub"), P("missing.txt") };

            // With no .zip given, the archive is written as direct.zip and no file named direct
            // appears; the missing file is skipped without an error.
            Zip.Compress(P("direct"), things);
            Assert.False(File.Exists(P("direct")));
            Assert.Equal(Flat, Sorted(Zip.GetFileListing(P("direct.zip"))));

            // A temp folder is given here, and it must be gone afterwards.
            Zip.Compress(P("copied.zip"), things, P("tmp"));
            Assert.False(Directory.Exists(P("tmp")));
            Assert.Equal(Flat, Sorted(Zip.GetFileListing(P("copied.zip"))));
            // Entry lookup ignores case: "B.LOG" finds b.log.
            Assert.Equal("beta", System.Text.Encoding.ASCII.GetString(Zip.Read(P("copied.zip"), "B.LOG")));

            // Compressing to an existing archive replaces it, so only the new file remains.
            Zip.Compress(P("copied.zip"), new List<string> { P("src", "sub", "a.txt") }, P("tmp"));
            Assert.Equal(new[] { "a.txt" }, Zip.GetFileListing(P("copied.zip")));
            // The extension is added again, so this overwrites copied.zip.
            Zip.Compress(P("copied"), new List<string> { P("src", "sub", "b.log") }, P("tmp"));
            Assert.Equal(new[] { "b.log" }, Zip.GetFileListing(P("copied.zip")));

            // The target folder does not exist, so compression throws, yet the temp folder is
            // still removed.
            Assert.ThrowsAny<Exception>(() => Zip.Compress(P("nowhere", "x.zip"), things, P("tmp")));
            Assert.False(Directory.Exists(P("tmp")));
        }

        [Fact]
        public void ExtractAllOrOnlyTheListedEntries()
        {
            string archive = P("l.zip");
            // The third argument is the folder inside the archive; an empty one puts the file at
            // the root.
            Zip.AddFileToZip(archive, P("src", "top.txt"), "docs/x");
            Zip.AddFileToZip(archive, P("src", "sub", "a.txt"), "");
            Zip.AddFileToZip(archive, P("src", "sub", "b.log"), "docs");
            Assert.Equal(new[] { "a.txt", "docs/b.log", "docs/x/top.txt" }, Sorted(Zip.GetFileListing(archive)));

            // Names match whole entry paths ignoring case: "DOCS/X/TOP.TXT" finds docs/x/top.txt,
            // but "b.log" does not match docs/b.log, which is left out.
            Zip.Extract(archive, P("some"), new List<string> { "DOCS/X/TOP.TXT", "a.txt", "b.log" });
            Assert.Equal("alpha", File.ReadAllText(P("some", "a.txt")));
            Assert.True(File.Exists(P("some", "docs", "x", "top.txt")));
            Assert.False(Directory.Exists(P("some", "docs", "b.log")) || File.Exists(P("some", "docs", "b.log")));

            File.WriteAllText(P("some", "a.txt"), "old");
            // A full extract overwrites existing files, replacing "old" with the entry's text.
            Zip.Extract(archive, P("some"));
            Assert.Equal("alpha", File.ReadAllText(P("some", "a.txt")));
            Assert.Equal("beta", File.ReadAllText(P("some", "docs", "b.log")));

            Assert.Throws<FileNotFoundException>(() => Zip.Extract(P("absent.zip"), P("none")));
        }

        [Fact]
        public void ExtractKeepsRootedFolderAndDriveEntriesInsideOutdir()
        {
            string archive = P("rooted.zip");
            // Built with System.IO.Compression so that the entry names can start with '/' or with
            // a drive prefix before an absolute path.
            using (var zip = new System.IO.Compression.ZipArchive(File.Create(archive), System.IO.Compression.ZipArchiveMode.Create))
            {
                zip.CreateEntry("/" + P("escaped") + "/");
                using (StreamWriter w = new StreamWriter(zip.CreateEntry("C:" + P("esc2", "f.txt")).Open()))
                    w.Write("x");
            }

            // Both rooted names must be placed under out rather than at their absolute paths.
            Zip.Extract(archive, P("out"));

            Assert.False(Directory.Exists(P("escaped")));
            Assert.False(Directory.Exists(P("esc2")));
            Assert.Single(Directory.GetDirectories(P("out"), "escaped", SearchOption.AllDirectories));
            Assert.Single(Directory.GetFiles(P("out"), "f.txt", SearchOption.AllDirectories));
        }

        [Fact]
        public void PasswordArchiveNeedsThePasswordToExtract()
        {
            string archive = P("pw.zip");
            // The ".txt" filter keeps a.txt and top.txt and drops b.log.
            Zip.CompressFolderWithExtensions(archive, src, false, true, new List<string> { ".txt" }, "pa55");
            Assert.Equal(new[] { "a.txt", "top.txt" }, Sorted(Zip.GetFileListing(archive)));

            // A wrong password and an empty one both raise BadPasswordException.
            Assert.Throws<BadPasswordException>(() => Zip.Extract(archive, P("bad"), "wrong"));
            Assert.Throws<BadPasswordException>(() => Zip.Extract(archive, P("bad"), ""));
            Zip.Extract(archive, P("good"), "pa55");
            Assert.Equal("alpha", File.ReadAllText(P("good", "a.txt")));

            // An extension without its dot matches no file, leaving an empty archive; no password
            // is given here.
            Zip.CompressFolderWithExtensions(P("none.zip"), src, false, true, new List<string> { "txt" });
            Assert.Empty(Zip.GetFileListing(P("none.zip")));
        }

        [Fact]
        public void ReadAndFileContentsFindEntriesIgnoringCase()
        {
            string archive = P("r.zip");
            Zip.CompressFolderWithRemovedStartingPath(archive, src);

            Assert.Equal("alpha", System.Text.Encoding.ASCII.GetString(Zip.Read(archive, "A.TXT")));
            // Read returns null for a missing entry or a missing archive instead of throwing.
            Assert.Null(Zip.Read(archive, "nothing.txt"));
            Assert.Null(Zip.Read(P("absent.zip"), "a.txt"));

            string buf = "stale";
            // The text comes back without the spaces and line break; a missing entry sets ""
            // rather than keeping the old value.
            Zip.GetFileContentsFromZip(archive, "Top.Txt", ref buf);
            Assert.Equal("top text", buf);
            Zip.GetFileContentsFromZip(archive, "nothing.txt", ref buf);
            Assert.Equal("", buf);

            using (ZipFile zip = ZipFile.Read(archive))
            {
                Zip.GetFileContentsFromZip(zip, "b.log", ref buf);
                Assert.Equal("beta", buf);
                // The overload that takes an open ZipFile also matches whole names only, so "b"
                // does not find b.log.
                Zip.GetFileContentsFromZip(zip, "b", ref buf);
                Assert.Equal("", buf);
            }
        }

        [Fact]
        public void RemovePathStripsTheLeadingFolderOfMatchingEntries()
        {
            string archive = P("p.zip");
            Zip.AddFileToZip(archive, P("src", "top.txt"), "base/in");
            Zip.AddFileToZip(archive, P("src", "sub", "a.txt"), "Base");
            Zip.AddFileToZip(archive, P("src", "sub", "b.log"), "other");
            // A missing source file is skipped, and no entry for it appears below.
            Zip.AddFileToZip(archive, P("missing.txt"), "base");

            // Only names that start with "base/" in exactly that case lose it: base/in/top.txt
            // becomes in/top.txt, while Base/a.txt and other/b.log are unchanged.
            Zip.RemovePath(archive, "base/");
            Assert.Equal(new[] { "Base/a.txt", "in/top.txt", "other/b.log" }, Sorted(Zip.GetFileListing(archive)));
        }

        [Fact]
        public void CompressFolderDropsFoldersUnderMonoAndSavesAnEmptyArchive()
        {
            Zip.CompressFolder(P("f1.zip"), src, true, true);
            // A folder that does not exist still yields an archive file, one with no entries.
            Zip.CompressFolder(P("f3.zip"), P("nowhere"));

            Assert.Equal(Flat, Sorted(Zip.GetFileListing(P("f1.zip"))));
            Assert.Empty(Zip.GetFileListing(P("f3.zip")));
        }

        [Theory]
        [InlineData("../a\0b/c.txt", "ab/c.txt")]
        [InlineData("docs/./x/ . /.../f.txt", "docs/x/f.txt")]
        [InlineData("/..//", "")]
        public void SanitizeFileNameDropsDotSegmentsAndInvalidCharacters(string name, string clean)
        {
            // The ".." segment and the NUL character go, so "../a\0b/c.txt" gives ab/c.txt;
            // dot-only segments, even with spaces around them, and empty segments are dropped, so
            // "/..//" becomes "".
            Assert.Equal(clean, Zip.SanitizeFileName(name));
        }
    }
}
