/*
 * Holds proxy host, port, credentials and flags, together with a settings file name, its last
 * modification time and a text for errors, as plain public fields.
 */
using System;

namespace Utility.Network
{
	/// <summary>
	/// Define a structure to hold the proxy settings.
	/// </summary>
	public class ProxySetting
	{
		public string host = "";
		public int port = -1;
		public string user = "";
		public string domain = "";
		public string pwd = "";
		public bool useProxy = false;
		public bool firstCheck = true;
		public string proxyFile = "proxy.settings";
		public bool settingsChanged = false;
		public bool proxyFileExisted = false;
		public string settingsError = "";
		public DateTime lastProxyModTime = default(DateTime);

	}
}
