using System.Reflection;

namespace NetworkGlueCollector
{
    /// <summary>
    /// The program's version, as printed by -v. It is the version the assembly is built with.
    /// </summary>
    public static class Version
    {
        public static string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
    }
}
