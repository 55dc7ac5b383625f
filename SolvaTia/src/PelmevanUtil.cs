using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using SnmpSharpNet;

namespace SolvaTia
{
    /// <summary>
    /// Static helpers for command-line options and text clean-up. Option names match
    /// case-insensitively, and an option's value is always the next argument.
    /// </summary>
    public class PelmevanUtil
    {
        /// <summary>
        /// Tests to see if option exists in argument list.
        /// </summary>
        /// <param name="argList">List of command line arguments.</param>
        /// <param name="opt">Option name in list to test for existance.</param>
        /// <returns>True(exists), False</returns>
        public static bool ArgHave(List<string> argList, string opt)
        {
            foreach (string e in argList)
            {
                // The test is for the exact token only; "-h" does not match "-host".
                if (e.ToLower() == opt.ToLower()) return true;
            }
            return false;
        }
        /// <summary>
        /// Tests to see if option exists in argument list.
        /// </summary>
        /// <param name="args">Array of command line arguments.</param>
        /// <param name="opt">Option name in list to test for existance.</param>
        /// <returns>True(exists), False</returns>
        public static bool ArgHave(string[] args, string opt)
        {
            List<string> argList = new List<string>(args);
            return ArgHave(argList, opt);
        }
        /// <summary>
        /// Returns a list of matching arguments.
        /// </summary>
        /// <param name="args">Array of command line arguments.</param>
        /// <param name="opt">Option in list to retrieve value of.</param>
        /// <returns>List of arguments matching search.</returns>
        public static List<string> ArgGetList(string[] args, string opt)
        {
            List<string> argList = new List<string>(args);
            return ArgGetList(argList, opt);
        }
        /// <summary>
        /// Returns a list of matching arguments.
        /// </summary>
        /// <param name="args">List of command line arguments.</param>
        /// <param name="opt">Option in list to retrieve value of.</param>
        /// <returns>List of arguments matching search.</returns>
        public static List<string> ArgGetList(List<string> args, string opt)
        {
            List<string> val = new List<string>();
            int len = args.Count;
            for (int i = 0; i < len; i++)
            {
                // Every occurrence is collected, so "-x a -x b" gives both values. An option given
                // as the last argument has no value and is skipped.
                if (args[i].ToLower() == opt.ToLower())
                {
                    if (i + 1 < len)
                    {
                        val.Add(args[i + 1]);
                    }
                }
            }
            return val;
        }
        /// <summary>
        /// Returns list of matching arguments split by delimiter.
        /// </summary>
        /// <param name="args">List of command line arguments.</param>
        /// <param name="opt">Option in list to retrieve value of.</param>
        /// <param name="delim">Delimiter to split command line options. ; , and | are common choices.</param>
        /// <returns>List of arguments matching search on unique string pieces split by delimiter.</returns>
        public static List<string> ArgGetList(List<string> args, string opt, string delim)
        {
            List<string> val = new List<string>();
            try
            {
                List<string> tmp = new List<string>();
                List<string> uniq = new List<string>();
                int argCount = args.Count;
                for (int i = 0; i < argCount; i++)
                {
                    try
                    {
                        if (args[i].ToLower() == opt.ToLower())
                        {
                            if (i + 1 < argCount)
                            {
                                tmp.Add(args[i + 1].Trim());
                            }
                        }
                    }
                    catch { }
                }
                foreach (string t in tmp)
                {
                    try
                    {
                        // RemoveEmptyEntries drops empty pieces from doubled delimiters such as
                        // "a;;b". A piece made only of spaces survives the split and becomes an
                        // empty string after trimming.
                        string[] sp = t.Trim().Split(new string[] { delim }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string s in sp)
                        {
                            try
                            {
                                string s1 = s.Trim();
                                if (!uniq.Contains(s1.ToLower()))
                                {
                                    uniq.Add(s1.ToLower());
                                    val.Add(s1);
                                }
                            }
                            catch { }

                        }
                    }
                    catch { }
                }
            }
            catch { }
            return val;
        }
        /// <summary>
        /// Get argument string value.
        /// </summary>
        /// <param name="args">Array of command line arguments.</param>
        /// <param name="opt">Option in list to retrieve value of.</param>
        /// <param name="defaultVal">Default value to return if option is not found.</param>
        /// <returns>The value after '&lt;option&gt;'</returns>
        public static string ArgGetString(string[] args, string opt, string defaultVal)
        {
            List<string> argList = new List<string>(args);
            return ArgGetString(argList, opt, defaultVal);
        }
        /// <summary>
        /// Get argument string value.
        /// </summary>
        /// <param name="args">List of command line arguments.</param>
        /// <param name="opt">Option in list to retrieve value of.</param>
        /// <param name="defaultVal">Default value to return if option is not found.</param>
        /// <returns>The value after '&lt;option&gt;'</returns>
        public static string ArgGetString(List<string> args, string opt, string defaultVal)
        {
            int len = args.Count;
            for (int i = 0; i < len; i++)
            {
                if (args[i].ToLower() == opt.ToLower())
                {
                    if (i + 1 < len) return args[i + 1];
                }
            }
            return defaultVal;
        }
        /// <summary>
        /// Returns an integer value.
        /// </summary>
        /// <param name="args">Array of command line arguments.</param>
        /// <param name="opt">Option in list to retrieve value of.</param>
        /// <param name="defaultVal">Default integer to return if the option is not found.</param>
        /// <returns>Returns integer value of option.</returns>
        public static int ArgGetInt(string[] args, string opt, int defaultVal)
        {
            List<string> argList = new List<string>(args);
            return ArgGetInt(argList, opt, defaultVal);
        }
        /// <summary>
        /// Returns an integer value.
        /// </summary>
        /// <param name="args">List of command line arguments.</param>
        /// <param name="opt">Option in list to retrieve value of.</param>
        /// <param name="defaultVal">Default integer to return if the option is not found.</param>
        /// <returns>Returns integer value of option.</returns>
        public static int ArgGetInt(List<string> args, string opt, int defaultVal)
        {
            string sAns = ArgGetString(args, opt, "");
            // An empty value and a non-integer such as "abc" both give defaultVal, so the caller
            // cannot tell an absent option from a bad one.
            if (sAns == "") return defaultVal;
            int iAns;
            if (int.TryParse(sAns, out iAns)) return iAns;
            return defaultVal;
        }
        /// <summary>
        /// Returns boolean value for arguement option.
        /// </summary>
        /// <param name="args">Array of command line arguments.</param>
        /// <param name="opt">Option in list to retrieve value of.</param>
        /// <param name="defaultVal">Default boolean value if the option is not found.</param>
        /// <returns>Returns boolean value of option.</returns>
        public static bool ArgGetBool(string[] args, string opt, bool defaultVal)
        {
            List<string> argList = new List<string>(args);
            return ArgGetBool(argList, opt, defaultVal);
        }
        /// <summary>
        /// Returns boolean value for arguement option.
        /// </summary>
        /// <param name="args">List of command line arguments.</param>
        /// <param name="opt">Option in list to retrieve value of.</param>
        /// <param name="defaultVal">Default boolean value if the option is not found.</param>
        /// <returns>Returns boolean value of option.</returns>
        public static bool ArgGetBool(List<string> args, string opt, bool defaultVal)
        {
            string sAns = ArgGetString(args, opt, "");
            // bool.TryParse accepts only "true" or "false" in any case; values such as "1" or
            // "yes" give defaultVal.
            if (sAns == "") return defaultVal;
            bool bAns;
            if (bool.TryParse(sAns, out bAns)) return bAns;
            return defaultVal;
        }
        /// <summary>
        /// Cleans up string removing extra control codes and control code spam.
        /// </summary>
        /// <param name="input">String that needs to be cleaned up.</param>
        /// <returns>Cleaned up string without control codes and their spammy friends.</returns>
        public static string CleanUpString(string input)
        {
            try
            {
                Regex spaceReplacer = new Regex(@"[ ]{2,}", RegexOptions.None);
                string ans = spaceReplacer.Replace(input, " ");
                // A run of two or more \r and \n characters becomes a single Environment.NewLine.
                ans = Regex.Replace(ans, @"([\r\n]{2,})", Environment.NewLine);
                StringBuilder output = new StringBuilder(ans.Length);
                foreach (char c in ans)
                {
                    // Drops control characters below 32 except tab (9), LF (10) and CR (13), along
                    // with 174 (®), 8482 (™) and 65535. The 11 and 12 tests are already covered by
                    // the 13-to-32 range.
                    if (c < 10 || (c > 13 && c < 32) || c == 11 || c == 12 || c == 8482 || c == 174 || c == 65535)
                        continue;
                    else
                        output.Append(c);
                }
                output = output.Replace("\x08", "");
                output = output.Replace("\x0C", "");
                return output.ToString().Trim();
            }
            catch (Exception) { return input; }
        }
        /// <summary>
        /// Cleans up a string removing control codes.
        /// </summary>
        /// <param name="s">String that needs cleaned up.</param>
        /// <param name="replaceWith">What character should be used as a replacement.</param>
        /// <returns>Cleaned up string.</returns>
        public static string CleanupString(string s, string replaceWith)
        {
            StringBuilder sb = new StringBuilder();
            for (int p = 0; p < s.Length; p++)
            {
                char ch = s[p];
                switch ((int)ch)
                {
                    case 0x07: /* Bell */
                    case 0x19:
                    case 0x00: /* Null */
                        sb.Append(replaceWith);
                        break;
                    default:
                        sb.Append(ch);
                        break;
                }
            }
            return sb.ToString();
        }
    }
}
