/*
 * Runs NetUtilities over the addresses and ranges given on the command line, or over a built-in
 * list when none are given, and prints the input, the merged runs and their count. It then writes
 * that list into a file in a temporary folder, zips the folder with Zip, reads the file back out
 * of the archive, prints the archive's listing and removes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Utility;
using Utility.Network;

namespace Examples
{
    /// <summary>
    /// Merges addresses and ranges into runs with NetUtilities, then zips a small folder and lists
    /// the archive. Usage: utility [address-or-range ...]
    /// </summary>
    static class UtilityExample
    {
        public static int Run(string[] args)
        {
            List<string> input = new List<string>(args);
            // args[0] is the "utility" selector, so only the remaining arguments are input.
            input.RemoveAt(0);
            if (input.Count == 0)
                input.AddRange(new[] { "10.0.0.7", "10.0.0.1-10.0.0.3", "10.0.0.4", "10.0.1.250-10.0.2.5", "bad" });

            Console.WriteLine("input:  " + string.Join(", ", input));
            Console.WriteLine("merged: " + string.Join(", ", NetUtilities.GetIpListWithRanges(input)));
            Console.WriteLine("count:  " + NetUtilities.GetIpCount(NetUtilities.GetIpListWithRanges(input)));

            string dir = Path.Combine(Path.GetTempPath(), "utility_example");
            // Clears any folder left by an earlier run, so its files do not end up in the archive.
            MyUtility.RemoveDir(dir);
            Directory.CreateDirectory(Path.Combine(dir, "data"));
            File.WriteAllText(Path.Combine(dir, "data", "hosts.txt"), string.Join(Environment.NewLine, input));
            Zip.CompressFolder(Path.Combine(dir, "data.zip"), Path.Combine(dir, "data"));
            // GetFileContentsFromZip hands the file's text back through this ref argument.
            string text = "";
            Zip.GetFileContentsFromZip(Path.Combine(dir, "data.zip"), "hosts.txt", ref text);
            Console.WriteLine("zip:    " + string.Join(", ", Zip.GetFileListing(Path.Combine(dir, "data.zip")))
                + " (" + text.Length + " characters of hosts.txt)");
            MyUtility.RemoveDir(dir);
            return 0;
        }
    }
}
