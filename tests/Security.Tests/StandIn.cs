/*
 * Runs a Python server script as a child process for test fixtures derived from this class and
 * learns the port it chose. The constructor blocks until the first stdout line arrives or 30
 * seconds pass. It then takes the last number in that line as Port. RepoRoot is computed once per
 * process and locates the scripts.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Security.Tests
{
    /// <summary>
    /// Runs one of the Python stand-ins in stubs/ on a free loopback port: starts it with port 0,
    /// reads the port from the line it prints once it listens, and kills it on Dispose.
    /// </summary>
    public class StandIn : IDisposable
    {
        public static readonly string RepoRoot = FindRepoRoot();

        private readonly Process process;

        public int Port { get; private set; }

        public StandIn(string script, string args)
        {
            // The script gets port 0 as its first argument, then the subclass's arguments; the
            // script path is quoted so that spaces survive.
            ProcessStartInfo psi = new ProcessStartInfo("python3", "\"" + Path.Combine(RepoRoot, "stubs", script) + "\" 0 " + args);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            // The first output line completes this; TrySetResult ignores every later line, and a
            // null Data (stdout closed) completes it with null.
            TaskCompletionSource<string> first = new TaskCompletionSource<string>();
            process = new Process { StartInfo = psi };
            process.OutputDataReceived += (s, e) => first.TrySetResult(e.Data);
            // Stderr is read and discarded so that a full pipe cannot stall the child.
            process.ErrorDataReceived += (s, e) => { };
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            // A timeout or a null first line (the script exited silently) kills the process before
            // throwing.
            if (!first.Task.Wait(30000) || first.Task.Result == null)
            {
                Dispose();
                throw new InvalidOperationException("the stand-in did not start: " + script);
            }
            Port = int.Parse(Regex.Match(first.Task.Result, @"(\d+)\D*$").Groups[1].Value);
        }

        public virtual void Dispose()
        {
            if (!process.HasExited)
            {
                process.Kill();
            }
            // Waits up to five seconds for the process to end before derived classes remove its
            // files.
            process.WaitForExit(5000);
        }

        private static string FindRepoRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries' folder until a folder holds Security.sln.
            while (!File.Exists(Path.Combine(dir, "Security.sln")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }
    }
}
