/*
 * Tests an SNMP probe both end to end and in-process. SnmpAgentFixture starts snmpd on loopback
 * port 161 with a test config and waits for its version banner. KprobeSnmpTests then run
 * KprobeExe.exe under Mono against that agent and compare the lines it prints. SolvaTiaRuleTests
 * call SolvaTiaHelper and PelmevanUtil directly to check name-to-OID translation, option parsing
 * with defaults, result filtering and string cleanup.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using SnmpSharpNet;
using SolvaTia;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// Starts Debian's snmpd on 127.0.0.1:161 with stubs/snmpd/snmpd.conf and stops it afterwards.
    /// </summary>
    public class SnmpAgentFixture : IDisposable
    {
        private readonly Process agent;
        /// <summary>
        /// SNMP_PERSISTENT_DIR points snmpd's persistent state at this folder, which Dispose
        /// deletes.
        /// </summary>
        private readonly string stateDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public SnmpAgentFixture()
        {
            Directory.CreateDirectory(stateDir);
            string conf = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "snmpd.conf");
            // -f keeps snmpd in the foreground so agent is the daemon itself. -Lo logs to stdout,
            // where the banner is watched for. -C skips the default config files so only the -c
            // file is read, and the address binds UDP 161 on loopback only.
            ProcessStartInfo psi = new ProcessStartInfo("snmpd", "-f -Lo -C -c \"" + conf + "\" udp:127.0.0.1:161")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            psi.EnvironmentVariables["SNMP_PERSISTENT_DIR"] = stateDir;
            ManualResetEventSlim started = new ManualResetEventSlim();
            StringBuilder log = new StringBuilder();
            // One handler serves both streams, and their events can arrive on different threads,
            // so appends are locked. A null e.Data marks the end of a stream.
            DataReceivedEventHandler onLine = (s, e) =>
            {
                lock (log) log.AppendLine(e.Data);
                if (e.Data != null && e.Data.StartsWith("NET-SNMP version")) started.Set();
            };
            agent = new Process { StartInfo = psi };
            agent.OutputDataReceived += onLine;
            agent.ErrorDataReceived += onLine;
            agent.Start();
            agent.BeginOutputReadLine();
            agent.BeginErrorReadLine();
            // Waits up to 150 × 100 ms = 15 seconds, stopping early once the banner is seen or
            // snmpd exits.
            for (int i = 0; i < 150 && !started.IsSet && !agent.HasExited; i++) started.Wait(100);
            if (!started.IsSet)
            {
                // Dispose is called directly because a fixture whose constructor throws never
                // exists to be disposed; the collected output goes into the exception.
                Dispose();
                lock (log) throw new InvalidOperationException("snmpd did not start:\n" + log);
            }
        }

        public void Dispose()
        {
            if (!agent.HasExited)
            {
                agent.Kill();
                agent.WaitForExit(5000);
            }
            Directory.Delete(stateDir, true);
        }
    }

    public class KprobeSnmpTests : IClassFixture<SnmpAgentFixture>
    {
        /// <summary>
        /// The agent's sysName from the test config, in the probe's "&lt;oid&gt; = &lt;value&gt;"
        /// output form.
        /// </summary>
        private const string SysNameLine = "1.3.6.1.2.1.1.5.0 = kprobe-test-agent";

        /// <summary>
        /// Runs KprobeExe.exe with mono and returns its output lines.
        /// </summary>
        internal static List<string> Kprobe(out TimeSpan elapsed, params string[] args)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KprobeExe.exe");
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            Stopwatch watch = Stopwatch.StartNew();
            using (Process p = Process.Start(psi))
            {
                // Both streams are read before the wait, so neither pipe can fill up and block the
                // child.
                var output = p.StandardOutput.ReadToEndAsync();
                var error = p.StandardError.ReadToEndAsync();
                if (!p.WaitForExit(60000))
                {
                    p.Kill();
                    throw new TimeoutException("KprobeExe did not finish.");
                }
                elapsed = watch.Elapsed;
                // stdout comes first, then stderr, split into non-empty lines with any trailing CR
                // removed. The order in which the two streams were written is not kept.
                return (output.Result + error.Result).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToList();
            }
        }

        /// <summary>
        /// Same as the overload above, without the elapsed time.
        /// </summary>
        internal static List<string> Kprobe(params string[] args)
        {
            TimeSpan elapsed;
            return Kprobe(out elapsed, args);
        }

        [Fact]
        public void SnmpGetPrintsTheSysNameLine()
        {
            // The quick name sysname becomes 1.3.6.1.2.1.1.5.0 before the get.
            Assert.Equal(new[] { SysNameLine }, Kprobe("-snmpget", "-h", "127.0.0.1", "-c", "public", "-o", "sysname"));
        }

        [Theory]
        [InlineData("1")]
        [InlineData("2")]
        public void SnmpWalkOfSystemPrintsTheSysLines(string version)
        {
            List<string> lines = Kprobe("-snmpwalk", "-h", "127.0.0.1", "-c", "public", "-o", "system", "-v", version);

            Assert.Contains(SysNameLine, lines);
            Assert.Contains("1.3.6.1.2.1.1.6.0 = Test rack 1", lines);
            Assert.Contains("1.3.6.1.2.1.1.4.0 = snmp-admin@localhost", lines);
            // Every line must lie in the system subtree, and more than five lines shows the walk
            // went past a few entries.
            Assert.True(lines.Count > 5);
            Assert.All(lines, l => Assert.StartsWith("1.3.6.1.2.1.1.", l));
        }

        [Fact]
        public void SnmpWalkOfAScalarFallsBackToAGet()
        {
            // The OID is a scalar with a leading dot, so nothing lies below it, yet the walk still
            // prints exactly its one value.
            Assert.Equal(new[] { SysNameLine }, Kprobe("-snmpwalk", "-h", "127.0.0.1", "-c", "public", "-o", ".1.3.6.1.2.1.1.5.0"));
        }

        [Fact]
        public void AnOidTheAgentLacksGivesNoResultsWithVersion1()
        {
            // With version 1, an OID the agent doesn't have gives one error line and no values.
            Assert.Equal(new[] { "Error: No results were found." },
                Kprobe("-snmpget", "-h", "127.0.0.1", "-c", "public", "-o", "1.3.6.1.2.1.1.99.0", "-v", "1"));
        }

        [Fact]
        public void MissingOptionsAreListedAndNothingIsQueried()
        {
            // Each missing option gets its own line, in host, community, oid order, and no query
            // output follows.
            Assert.Equal(new[]
            {
                "Invalid command line options. Correct the following:",
                "  Missing host option. Use -h <hostname|ip_address>",
                "  Missing read community string option. Use -c <read_community_string>",
                "  Missing oid option. Use -o <oid>"
            }, Kprobe("-snmpget"));
            Assert.Equal(new[]
            {
                "Invalid command line options. Correct the following:",
                "  Missing oid option. Use -o <oid>"
            }, Kprobe("-snmpwalk", "-h", "127.0.0.1", "-c", "public"));
        }

        [Fact]
        public void NoCommandPrintsTheHelp()
        {
            List<string> lines = Kprobe();

            // The help text begins with the Defaults section.
            Assert.Equal("Defaults:", lines[0]);
            Assert.Contains("SNMP WALK:", lines);
            Assert.Contains("SNMP GET:", lines);
        }

        [Fact]
        public void AnAgentThatNeverAnswersTimesOutWithinTheGivenSeconds()
        {
            // snmpd drops requests with an unknown community without a reply.
            TimeSpan elapsed;
            // The wrong community gets no reply, so the probe must give up after the 2 seconds set
            // by -t. The upper bound of 9 seconds leaves room for Mono startup.
            List<string> lines = Kprobe(out elapsed, "-snmpget", "-h", "127.0.0.1", "-c", "wrong", "-o", "sysname", "-t", "2");

            Assert.Equal(new[] { "Error: No results were found." }, lines);
            Assert.InRange(elapsed.TotalSeconds, 2, 9);
        }
    }

    public class SolvaTiaRuleTests
    {
        /// <summary>
        /// Known lower-case quick names map to OIDs. A name in other case (SysName) or a numeric
        /// OID comes back unchanged.
        /// </summary>
        [Theory]
        [InlineData("system", "1.3.6.1.2.1.1")]
        [InlineData("sysname", "1.3.6.1.2.1.1.5.0")]
        [InlineData("mactoport2", "1.3.6.1.2.1.17.7.1.2.2.1.2")]
        [InlineData("lagtoport", "1.2.840.10006.300.43.1.1.2.1.1")]
        [InlineData("SysName", "SysName")]
        [InlineData("1.3.6.1.2.1.2", "1.3.6.1.2.1.2")]
        public void SnmpTranslateMapsQuickNamesAndPassesOthers(string name, string oid)
        {
            Assert.Equal(oid, new SolvaTiaHelper().SnmpTranslate(name));
        }

        /// <summary>
        /// A leading dot is dropped before translation. t=0 and t=abc fall back to 10 seconds while
        /// t=4 is used as given. v=1 gives Ver1, and v=3 and v=x both give Ver2.
        /// </summary>
        [Theory]
        [InlineData(".sysname", "0", "1", "1.3.6.1.2.1.1.5.0", 10, SnmpVersion.Ver1)]
        [InlineData(".1.3.6.1.2.1.1", "abc", "3", "1.3.6.1.2.1.1", 10, SnmpVersion.Ver2)]
        [InlineData("iftype", "4", "x", "1.3.6.1.2.1.2.2.1.3", 4, SnmpVersion.Ver2)]
        public void OptionsAreParsedWithTheirDefaults(string o, string t, string v, string oid, int secs, SnmpVersion version)
        {
            SolvaTiaHelper h = new SolvaTiaHelper(new List<string> { "-H", "127.0.0.1", "-c", "public", "-o", o, "-t", t, "-v", v }, false);

            Assert.Empty(h.parseErrors);
            Assert.Equal(oid, h.oid);
            // Timeout is in milliseconds, e.g. -t 4 → 4000.
            Assert.Equal(secs * 1000, h.snmp.Timeout);
            Assert.Equal(version, h.snmpVersion);
        }

        [Fact]
        public void ProcessResultsKeepsTheSubtreeCleansValuesAndMarksNull()
        {
            // ProcessResults keeps only entries under oid, so the 1.3.6.1.2.1.2 entry is dropped.
            // It trims values and collapses their space runs, writes "<null>" for an ASN.1 NULL
            // (tag 0x05), and empties result afterwards.
            SolvaTiaHelper h = new SolvaTiaHelper { oid = "1.3.6.1.2.1.1" };
            h.result = new Dictionary<Oid, AsnType>
            {
                { new Oid("1.3.6.1.2.1.1.5.0"), new AsnType(0x04, Encoding.ASCII.GetBytes(" host   one ")) },
                { new Oid("1.3.6.1.2.1.1.7.0"), new AsnType(0x05, new byte[0]) },
                { new Oid("1.3.6.1.2.1.2.1.0"), new AsnType(0x02, new byte[] { 3 }) }
            };

            h.ProcessResults();

            Assert.Equal(new Dictionary<string, string> { { "1.3.6.1.2.1.1.5.0", "host one" }, { "1.3.6.1.2.1.1.7.0", "<null>" } }, h.data);
            Assert.Empty(h.result);
        }

        [Fact]
        public void ArgHelpersMatchOptionsCaseInsensitively()
        {
            // -X and -x both count as -x. "-la" does not match "-last" by prefix, and "-bad" is
            // not "-b". The trailing "-last" has no value after it.
            List<string> args = new List<string> { "-X", "a;B", "-n", "12", "-b", "TRUE", "-x", "b; c;;a", "-bad", "yes", "-last" };

            Assert.True(PelmevanUtil.ArgHave(args, "-x"));
            Assert.False(PelmevanUtil.ArgHave(args.ToArray(), "-la"));
            // Values of every occurrence come back in order. With a separator they are split and
            // trimmed, and empty and repeated items (compared without case) are dropped: "a;B" +
            // "b; c;;a" → a, B, c.
            Assert.Equal(new[] { "a;B", "b; c;;a" }, PelmevanUtil.ArgGetList(args, "-x"));
            Assert.Equal(new[] { "a", "B", "c" }, PelmevanUtil.ArgGetList(args, "-x", ";"));
            Assert.Empty(PelmevanUtil.ArgGetList(args.ToArray(), "-last"));
            Assert.Equal("a;B", PelmevanUtil.ArgGetString(args, "-x", "d"));
            Assert.Equal("d", PelmevanUtil.ArgGetString(args.ToArray(), "-last", "d"));
            // "12" parses; "TRUE" is not an integer, so -b falls back to 5.
            Assert.Equal(12, PelmevanUtil.ArgGetInt(args, "-N", 5));
            Assert.Equal(5, PelmevanUtil.ArgGetInt(args.ToArray(), "-b", 5));
            Assert.True(PelmevanUtil.ArgGetBool(args, "-b", false));
            // "TRUE" reads as true, but "yes" does not, so the default false is returned.
            Assert.False(PelmevanUtil.ArgGetBool(args.ToArray(), "-bad", false));
        }

        [Theory]
        [InlineData("  a   b  ", "a b")]
        [InlineData("a\r\n\r\n\nb", "a\nb")]
        [InlineData("\u0001x y\u001F\u00AEz\u2122\uFFFF", "x yz")]
        public void CleanUpStringDropsControlCodesAndSpaceRuns(string input, string expected)
        {
            // expected is written with \n and converted to Environment.NewLine, the line break
            // CleanUpString produces.
            Assert.Equal(expected.Replace("\n", Environment.NewLine), PelmevanUtil.CleanUpString(input));
        }

        [Fact]
        public void CleanupStringReplacesBellNullAnd0x19()
        {
            // Tab and the non-ASCII letters are kept; only BEL, NUL and 0x19 become "-".
            Assert.Equal("a-b-c-d\te\u0419\u0107\u0100", PelmevanUtil.CleanupString("a\u0007b\0c\u0019d\te\u0419\u0107\u0100", "-"));
        }
    }
}
