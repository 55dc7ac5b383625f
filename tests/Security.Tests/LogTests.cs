/*
 * Tests the Log writer in its own temp folder. xUnit creates a new instance for each test, so each
 * test gets a fresh folder from the constructor, and Dispose deletes it with its contents. The
 * tests check that writes before Open are dropped, and how a Write's indent, newline and timestamp
 * arguments shape the text. They also cover size-based rotation into numbered backups and what
 * happens without a backup count.
 */
using System;
using System.IO;
using Utility;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// Log writes "directory\base.ext"; under Mono these paths work with MONO_IOMAP=all.
    /// </summary>
    public class LogTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "logt_" + Path.GetRandomFileName());

        public LogTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string Text(string name)
        {
            return File.ReadAllText(Path.Combine(dir, name));
        }

        [Fact]
        public void WriteAddsTimestampedLineToTheOpenLog()
        {
            Log log = new Log(dir, "svc.txt");
            // Written before Open, so it never reaches the file; the single line left is
            // "started".
            log.Write("before open");
            log.Open();
            log.Write("started");
            log.Close();

            string[] lines = File.ReadAllLines(Path.Combine(dir, "svc.txt"));
            Assert.Single(lines);
            // The first ": " separates the timestamp from the text. The colons inside the time
            // have no space after them, so they are not matched.
            int sep = lines[0].IndexOf(": ");
            DateTime stamp;
            Assert.True(DateTime.TryParse(lines[0].Substring(0, sep), out stamp));
            Assert.True(Math.Abs((DateTime.Now - stamp).TotalMinutes) < 5);
            Assert.Equal("started", lines[0].Substring(sep + 2));
        }

        [Fact]
        public void IndentNewlineAndTimestampOptionsShapeTheText()
        {
            // Given only a base path, the log file gets a .log extension.
            Log log = new Log(Path.Combine(dir, "plain"));
            log.Open();
            // The arguments after the text are indent width, end-of-line and timestamp. "a" gets 2
            // spaces and no line end, and "b" finishes that line as "  ab". "c" follows a stamp
            // and 3 spaces, so the second line ends ":    c".
            log.Write("a", 2, false, false);
            log.Write("b", 0, true, false);
            log.Write("c", 3, true, true);
            log.Close();

            string[] lines = File.ReadAllLines(Path.Combine(dir, "plain.log"));
            Assert.Equal(2, lines.Length);
            Assert.Equal("  ab", lines[0]);
            Assert.EndsWith(":    c", lines[1]);
        }

        [Fact]
        public void ReachingMaxBytesRotatesAndKeepsOnlyLogsToKeep()
        {
            Log log = new Log(dir, "r", "log");
            // After each write reaches 10 bytes, the next write rotates first: r.1 moves to r.2
            // and r.log moves to r.1. Copies beyond LogsToKeep are deleted. When "tail" is
            // written, the r.2 holding first-line is dropped, which leaves tail, third-line and
            // second-ln!.
            log.MaxBytes = 10;
            log.LogsToKeep = 2;
            log.Open();
            log.Write("first-line", 0, true, false);
            log.Write("second-ln!", 0, true, false);
            log.Write("third-line", 0, true, false);
            log.Write("tail", 0, true, false);
            log.Close();

            Assert.Equal("tail", Text("r.log").Trim());
            Assert.Equal("third-line", Text("r.1.log").Trim());
            Assert.Equal("second-ln!", Text("r.2.log").Trim());
            Assert.False(File.Exists(Path.Combine(dir, "r.3.log")));
        }

        [Fact]
        public void WithoutLogsToKeepReopeningKeepsWhatWasWritten()
        {
            // LogsToKeep keeps its default, so reaching MaxBytes starts no backup. The next write
            // appends to the same file, and only k.log exists.
            Log log = new Log(dir, "k", "log");
            log.MaxBytes = 6;
            log.Open();
            log.Write("123456", 0, true, false);
            log.Write("after", 0, false, false);
            log.Close();

            Assert.Equal("123456" + Environment.NewLine + "after", Text("k.log"));
            Assert.Single(Directory.GetFiles(dir));
        }
    }
}
