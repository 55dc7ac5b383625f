using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Reflection;

namespace Utility.Ini
{
	/// <summary>
    /// Create a New INI file to store or load data
	/// </summary>
	public class IniFile 
	{
		private string iniFile;
		
		[DllImport("kernel32")]
		private static extern long WritePrivateProfileString(string section,string key,
			string val,string filePath);
		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string section,string key,
			string def, StringBuilder retVal,
			int size,string filePath);

		/// <summary>
		/// INIFile Constructor.
		/// </summary>
		/// <PARAM name="IniFile"></PARAM>
		public IniFile(string IniFile)
		{
			iniFile = IniFile;
			try {
				// A second character of ':' marks a drive-letter path such as "C:\x.ini", used as
				// is. Anything else is treated as relative to the folder of the running
				// executable.
				if (IniFile[1] != ':') {
                    iniFile = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\" + IniFile;
				}
			
			} catch {}
		}

		/// <summary>
		/// Write Data to the INI File
		/// </summary>
		/// <PARAM name="Section"></PARAM>
		/// Section name
		/// <PARAM name="Key"></PARAM>
		/// Key Name
		/// <PARAM name="Value"></PARAM>
		/// Value Name
		public void IniWriteValue(string Section,string Key, string Value)
		{
			WritePrivateProfileString(Section,Key,Value,this.iniFile);
		}
		
		/// <summary>
		/// Read Data Value From the Ini File
		/// </summary>
		/// <PARAM name="Section"></PARAM>
		/// <PARAM name="Key"></PARAM>
		/// <PARAM name="defaultVal"></PARAM>
		/// <returns></returns>
		public string GetString(string Section, string Key, string defaultVal)
		{
			StringBuilder temp = new StringBuilder(512);
			// An empty default means an empty buffer stands for a missing key or an empty value;
			// either returns defaultVal. Values longer than the buffer are truncated.
			GetPrivateProfileString(Section,Key,"", temp, 512, this.iniFile);
			if (temp.Length<1) return defaultVal;
			else return temp.ToString();
		}

		public int GetInt(string Section, string Key, int defaultVal)
		{
			StringBuilder temp = new StringBuilder(255);
			GetPrivateProfileString(Section,Key,"", temp, 255, this.iniFile);
			// int.Parse throws on text that is not an integer, including values with spaces or a
			// decimal point.
			if (temp.Length<1) return defaultVal;
			else return int.Parse(temp.ToString());
		}

		public bool GetBool(string Section, string Key, bool defaultVal)
		{
			StringBuilder temp = new StringBuilder(255);
			GetPrivateProfileString(Section,Key,"", temp, 255, this.iniFile);
			if (temp.Length<1) return defaultVal;
			else 
			{
				// Only "true" in any letter case gives true; any other non-empty value, such as
				// "1" or "yes", gives false.
				if (temp.ToString().ToLower() == "true")  return true;
				else return false;
			}
		}

	}
}
