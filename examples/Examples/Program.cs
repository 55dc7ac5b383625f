using System;

namespace Examples
{
    /// <summary>
    /// One short example per library, chosen by the first argument. Each example calls its
    /// library the way a caller would and prints what comes back.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            string example = args.Length > 0 ? args[0] : "";
            switch (example)
            {
                case "zenmerio": return ZenmerioExample.Run(args);
                case "reporter": return ReporterExample.Run(args);
                case "utility": return UtilityExample.Run(args);
                case "vmware": return VmwareExample.Run(args);
                default:
                    Console.WriteLine("usage: Examples.exe <utility|vmware|zenmerio|reporter> [options]");
                    return 1;
            }
        }
    }
}
