/*
 * Tests IniFile reading and writing, and RemoteIO file operations, both against temporary local
 * files. The INI test writes several sections and keys and reads them back under differently cased
 * names. It also checks the fallback values returned for missing entries. The RemoteIO test uses
 * an ordinary temp folder as the share root, so it covers path handling, copying, listing and
 * deleting rather than authentication. Each test removes its files in a finally block.
 */
using System.IO;
using System.Reflection;
using Utility.Ini;
using Utility.Network;
using Xunit;

namespace Security.Tests
{
    public class IniRemoteIOTests
    {
        [Fact]
        public void IniFileWritesNextToTheExecutableAndReadsBackWithWindowsRules()
        {
            // A random name keeps repeated or parallel runs from reading a file left by an earlier
            // run.
            string name = "t" + Path.GetRandomFileName() + ".ini";
            // The test host has no entry assembly: IniFile then keeps the bare name, which
            // resolves in the current folder.
            Assembly entry = Assembly.GetEntryAssembly();
            string file = entry == null ? Path.GetFullPath(name) : Path.Combine(Path.GetDirectoryName(entry.Location), name);
            try
            {
                IniFile ini = new IniFile(name);
                ini.IniWriteValue("Main", "Name", "first");
                ini.IniWriteValue("Main", "Count", "42");
                ini.IniWriteValue("Flags", "On", "TRUE");
                ini.IniWriteValue("Flags", "One", "1");
                // Writing MAIN/name after Main/Name updates the same entry, because section and
                // key names match without regard to case.
                ini.IniWriteValue("MAIN", "name", "second");

                Assert.True(File.Exists(file));
                Assert.Equal("second", ini.GetString("main", "NAME", "none"));
                Assert.Equal(42, ini.GetInt("Main", "Count", 7));
                Assert.True(ini.GetBool("flags", "on", false));
                // Only the "TRUE" value reads as true; the stored "1" reads as false even though
                // the default passed is true.
                Assert.False(ini.GetBool("Flags", "One", true));

                Assert.Equal("none", ini.GetString("Main", "Missing", "none"));
                Assert.Equal(7, ini.GetInt("Nowhere", "Count", 7));
                Assert.True(ini.GetBool("Main", "Missing", true));
                // Splitting on '[' gives one piece per section header. Exactly one piece starting
                // with "Main]" shows that the differently cased write did not add a second
                // section.
                Assert.Single(File.ReadAllText(file).Split('[') , s => s.StartsWith("Main]"));
            }
            finally
            {
                // The file is deleted even when an assertion fails, so no stray INI file is left
                // behind.
                File.Delete(file);
            }
        }

        [Fact]
        public void RemoteIOWorksOnAFolderShare()
        {
            string share = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string local = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(share);
            Directory.CreateDirectory(local);
            try
            {
                string src = Path.Combine(local, "report.txt");
                File.WriteAllText(src, "data");

                // Backslash-separated subfolders under the share are created as needed, and each
                // copy takes the given target name. The three copies leave two .log files and one
                // .txt file.
                RemoteIO.CopyFile(src, share, "out\\sub", "a.log", "user", "pwd");
                RemoteIO.CopyFile(src, share, "out\\sub", "b.log", "user", "pwd");
                RemoteIO.CopyFile(src, share, "out\\sub", "c.txt", "user", "pwd");
                Assert.Equal("data", File.ReadAllText(Path.Combine(share, "out", "sub", "a.log")));
                Assert.True(RemoteIO.FileExists(share, "out\\sub\\b.log", "user", "pwd"));
                Assert.False(RemoteIO.FileExists(share, "out\\sub\\none.log", "user", "pwd"));
                // GetDirectories returns full paths, so they are reduced to folder names before
                // comparing.
                Assert.Equal(new[] { "sub" }, System.Array.ConvertAll(RemoteIO.GetDirectories(share, "out", "user", "pwd"), Path.GetFileName));

                string fetched = Path.Combine(local, "fetched");
                Directory.CreateDirectory(fetched);
                // The return value counts the files that match the pattern and were copied into
                // the local folder; c.txt does not match *.log.
                Assert.Equal(2, RemoteIO.GetFiles(fetched, share, "out\\sub", "*.log", "user", "pwd"));
                Assert.True(File.Exists(Path.Combine(fetched, "b.log")));
                Assert.False(File.Exists(Path.Combine(fetched, "c.txt")));

                // DeleteFolder removes out together with its subfolder and the files in it.
                RemoteIO.DeleteFolder(share, "out", "user", "pwd");
                Assert.False(Directory.Exists(Path.Combine(share, "out")));
            }
            finally
            {
                Directory.Delete(share, true);
                Directory.Delete(local, true);
            }
        }
    }
}
