using System.IO;

namespace NetworkDetectiveInspector
{
	/// <summary>
	/// Audit helpers for the collector's command line.
	/// </summary>
	public static class Audit
	{
		/// <summary>
		/// Writes the ID, and nothing else, to the file, replacing what it held.
		/// </summary>
		public static void Id2File(string id, string file)
		{
			File.WriteAllText(file, id);
		}
	}
}
