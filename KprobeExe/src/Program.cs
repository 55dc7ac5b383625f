/*
 * Entry point that hands the command-line arguments and the executable's folder to
 * DataCollection.Run.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace KprobeExe
{
    class Program
    {
        static void Main(string[] args)
        {
            var argsList = new List<string>(args);
            // The folder of the running executable, not the current working directory.
            var exePath = Path.GetDirectoryName(Application.ExecutablePath);
            TormeRia.DataCollection.Run(argsList, exePath, false, true);
        }
    }
}
