using System.Collections.Generic;
using SolvaTia;

namespace TormeRia
{
    /// <summary>
    /// Runs the command the arguments name: -snmpwalk, -snmpget, or else the help.
    /// </summary>
    public class DataCollection
    {
        /// <summary>
        /// Runs one command. exePath and reserved are not used by these commands.
        /// </summary>
        /// <param name="args">Command line arguments.</param>
        /// <param name="exePath">Folder of the running program.</param>
        /// <param name="reserved">Not used.</param>
        /// <param name="cmdLineRun">True to print results and errors to the console.</param>
        public static void Run(List<string> args, string exePath, bool reserved, bool cmdLineRun)
        {
            if (PelmevanUtil.ArgHave(args, "-snmpwalk"))
            {
                new SolvaTiaHelper(args, cmdLineRun).SnmpWalk();
            }
            else if (PelmevanUtil.ArgHave(args, "-snmpget"))
            {
                SolvaTiaHelper helper = new SolvaTiaHelper(args, cmdLineRun);
                // The helper leaves snmp unset when the options are wrong; it has printed why.
                if (helper.parseErrors.Count == 0)
                {
                    helper.SnmpGet();
                }
            }
            else
            {
                new SolvaTiaHelper().SnmpHelp();
            }
        }
    }
}
