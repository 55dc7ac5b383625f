using System;
using System.IO;
using System.Reflection;
using System.Threading;
using NetworkDetectiveInspector.com.evlatro.go;
using Utility;
using Utility.Network;

namespace NetworkDetectiveInspector
{
	/// <summary>
	/// The collector's worker. Each cycle reloads the proxy settings and checks the device in with
	/// the activation web service, until Stop is called.
	/// </summary>
	public class Work
	{
		/// <summary>
		/// Replaces main.cfg's deviceid when not empty.
		/// </summary>
		public static string deviceIdOverride = "";
		/// <summary>
		/// Checked in in place of the device ID when not empty.
		/// </summary>
		public static string registrationCodeOverride = "";
		/// <summary>
		/// Set by NetworkGlueCollector, whose log is NetworkGlueCollector.log.
		/// </summary>
		public static bool forNetworkGlueCollector = false;

		/// <summary>
		/// The wait between two check-ins: 15 minutes.
		/// </summary>
		private const int cycleMilliseconds = 15 * 60 * 1000;

		private readonly ManualResetEvent stopEvent = new ManualResetEvent(false);

		private static string ProgramFolder
		{
			get { return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location); }
		}

		/// <summary>
		/// Runs the cycles on the calling thread, the first at once, and returns after Stop.
		/// </summary>
		public void Start()
		{
			string folder = ProgramFolder;
			Log log = new Log(folder, forNetworkGlueCollector ? "NetworkGlueCollector.log" : "NetworkDetectiveInspector.log");
			log.Open();
			log.Write("Service started.");

			ProxySetting proxySetting = new ProxySetting();
			proxySetting.proxyFile = Path.Combine(folder, proxySetting.proxyFile);
			do
			{
				Proxy.LoadProxySettings(proxySetting, log);

				string id = registrationCodeOverride != "" ? registrationCodeOverride : GetDeviceId(folder);
				if (id == "")
				{
					log.Write("Check-in skipped: no ID configured.");
				}
				else
				{
					string message;
					bool known = CheckIn(id, out message);
					log.Write((known ? "Check-in succeeded, " : "Check-in FAILED, ") + message);
				}
			}
			while (!stopEvent.WaitOne(cycleMilliseconds));

			log.Write("Service stopped.");
			log.Close();
		}

		/// <summary>
		/// Ends Start's wait at once. A check-in in progress is finished first.
		/// </summary>
		public void Stop()
		{
			stopEvent.Set();
		}

		/// <summary>
		/// -testbackend: checks in once, for -deviceid or else main.cfg's deviceid, and prints the
		/// result.
		/// </summary>
		public static void TestBackend(string[] args)
		{
			string id = MyUtility.ArgGetString(args, "-deviceid", "");
			if (id == "")
			{
				id = ReadConfig(Path.Combine(ProgramFolder, "main.cfg"), "deviceid");
			}
			if (id == "")
			{
				Console.WriteLine("Backend test FAILED, no ID configured. Use -deviceid <id> or register first.");
				return;
			}

			string message;
			if (CheckIn(id, out message))
			{
				Console.WriteLine("Backend test succeeded, " + message);
			}
			else
			{
				Console.WriteLine("Backend test FAILED, " + message);
			}
		}

		/// <summary>
		/// The device ID: deviceIdOverride, or else main.cfg's deviceid.
		/// </summary>
		private static string GetDeviceId(string folder)
		{
			if (deviceIdOverride != "")
			{
				return deviceIdOverride;
			}
			return ReadConfig(Path.Combine(folder, "main.cfg"), "deviceid");
		}

		/// <summary>
		/// The value of a key in a key=value file, or "" when the file or the key is missing.
		/// </summary>
		private static string ReadConfig(string file, string key)
		{
			if (!File.Exists(file))
			{
				return "";
			}
			string value = "";
			foreach (string line in File.ReadAllLines(file))
			{
				if (MyUtility.GetStringBefore(line, "=").Trim().ToLower() == key)
				{
					value = MyUtility.GetStringAfter(line, "=").Trim();
				}
			}
			return value;
		}

		/// <summary>
		/// Asks the activation web service about the ID. True when it is known; message then names
		/// the organization and location, else it tells that the ID is invalid or gives the error.
		/// </summary>
		private static bool CheckIn(string id, out string message)
		{
			try
			{
				fmit_na_ws service = new fmit_na_ws();
				NdGlueAgent agent = service.GetNdGlueActivation(id);
				if (agent == null)
				{
					message = "invalid ID: " + id;
					return false;
				}
				message = "organization: " + agent.Organization + ", location: " + agent.Location;
				return true;
			}
			catch (Exception ex)
			{
				message = "error: " + ex.Message;
				return false;
			}
		}
	}
}
