/*
 * Keeps the process-wide WebRequest.DefaultWebProxy in line with a key=value proxy file. Callers
 * poll LoadProxySettings with the same ProxySetting object, which carries state between calls: the
 * last write time seen, whether the file existed and whether this is the first check. It also
 * carries settingsChanged, which each call resets and which becomes true only when
 * ApplyProxySettings or RemoveProxySettings runs. GetProxyObject parses the file into a separate
 * object, and its values are copied over only when it is free of errors and turns the proxy on.
 * TestProxy applies command-line settings and fetches a page through them.
 */
using System;
using System.IO;
using System.Net;

namespace Utility.Network
{
    public static class Proxy
    {
        /// <summary>
        /// Uses a new ProxySetting on every call, so no write time or first-check state survives
        /// between calls; only the default proxy it sets remains.
        /// </summary>
        public static void LoadProxySettings(string proxyFile, Log log)
        {
            ProxySetting ps = new ProxySetting();
            ps.proxyFile = proxyFile;
            LoadProxySettings(ps, log);
        }

        public static void LoadProxySettings(ProxySetting ps, Log log)
        {
            try
            {
                // Cleared first, so afterwards it tells whether this call changed the default
                // proxy.
                ps.settingsChanged = false;

                if (!File.Exists(ps.proxyFile))
                {
                    // A missing file clears the proxy only on the first check, or when a file seen
                    // earlier had turned the proxy on. Resetting the write time to the DateTime
                    // default makes a file that reappears load again.
                    if ((ps.proxyFileExisted && ps.useProxy) || ps.firstCheck)
                    {
                        // Remove proxy settings
                        RemoveProxySettings(ps, log);
                        ps.lastProxyModTime = new DateTime();
                    }
                }
                else
                {
                    ps.proxyFileExisted = true;
                    FileInfo info = new FileInfo(ps.proxyFile);
                    // The file is parsed again only when its write time is later than the one
                    // recorded; an unchanged file is not read.
                    if (info.LastWriteTime > ps.lastProxyModTime)
                    {
                        ps.lastProxyModTime = info.LastWriteTime;
                        var loaded = GetProxyObject(ps.proxyFile);
                        // Any parse error, such as a port that is not a number, disables the proxy
                        // instead of applying partial settings.
                        if (loaded.settingsError != "")
                        {
                            ps.settingsError = loaded.settingsError;
                            LogWrapper(log, "Error in proxy file. " + ps.settingsError);
                            RemoveProxySettings(ps, log);
                        }
                        else
                        {
                            ps.settingsError = "";
                            if (loaded.useProxy)
                            {
                                // Load proxy settings and enable proxy
                                ps.useProxy = loaded.useProxy;
                                ps.host = loaded.host;
                                ps.port = loaded.port;
                                ps.user = loaded.user;
                                ps.domain = loaded.domain;
                                ps.pwd = loaded.pwd;
                                ApplyProxySettings(ps, log);
                            }
                            else
                            {
                                // Remove proxy settings
                                RemoveProxySettings(ps, log);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are stored on ps instead of thrown, and firstCheck is still cleared
                // below.
                ps.settingsError = "LoadProxyWrapper Exception: " + ex.ToString();
            }

            ps.firstCheck = false;
        }

        /// <summary>
        /// The password is left out of the log.
        /// </summary>
        private static void LogSetting(ProxySetting ps, Log log)
        {
            LogWrapper(log, "Proxy Settings:");
            LogWrapper(log, "  Use Proxy: " + ps.useProxy.ToString());
            LogWrapper(log, "  Host: " + ps.host);
            LogWrapper(log, "  Port: " + ps.port.ToString());
            LogWrapper(log, "  User: " + ps.user);
            LogWrapper(log, "  Domain: " + ps.domain);
            if (ps.useProxy)
            {
                LogWrapper(log, "  Last ModTime: " + ps.lastProxyModTime.ToShortDateString());
            }
        }

        /// <summary>
        /// Resets the stored fields, with -1 as the no-port value, and logs them. It then sets the
        /// default proxy to null for every WebRequest in the process.
        /// </summary>
        private static void RemoveProxySettings(ProxySetting ps, Log log)
        {
            ps.settingsChanged = true;
            ps.host = "";
            ps.port = -1;
            ps.user = "";
            ps.domain = "";
            ps.pwd = "";
            ps.useProxy = false;
            LogSetting(ps, log);
            WebRequest.DefaultWebProxy = null;
            LogWrapper(log, "Proxy is disabled.");
        }

        /// <summary>
        /// Builds a WebProxy from host and port, adding credentials only when a user name is set,
        /// and installs it as the process-wide default.
        /// </summary>
        private static void ApplyProxySettings(ProxySetting ps, Log log)
        {
            ps.settingsChanged = true;
            ps.useProxy = true;
            WebProxy newProxy = new WebProxy(ps.host, ps.port);

            if (ps.user != "")
            {
                newProxy.Credentials = new NetworkCredential(ps.user, ps.pwd, ps.domain);
            }

            LogSetting(ps, log);
            WebRequest.DefaultWebProxy = newProxy;
            LogWrapper(log, "Proxy is enabled.");
        }
        
        /// <summary>
        /// Reads the file line by line as option=value pairs. Option names are trimmed and
        /// lowercased, values are trimmed, unknown options are ignored, and later lines override
        /// earlier ones. An empty path returns default settings with no error. A failing line
        /// stores its message in settingsError, and the remaining lines are still read.
        /// </summary>
        private static ProxySetting GetProxyObject(string pfile)
        {
            ProxySetting ps = new ProxySetting();
            try
            {
                if (pfile == "")
                {
                    return ps;
                }

                if (File.Exists(pfile))
                {
                    var lines = File.ReadAllLines(pfile);
                    foreach (string rline in lines)
                    {
                        try
                        {
                            var line = rline.Trim();
                            var opt = MyUtility.GetStringBefore(line, "=").ToLower().Trim();
                            var val = MyUtility.GetStringAfter(line, "=").Trim();
                            if (opt == "useproxy")
                            {
                                // Accepts true, yes or on in any case; any other value turns the
                                // proxy off.
                                ps.useProxy = (val.ToLower() == "true" || val.ToLower() == "yes" || val.ToLower() == "on");
                            }
                            else if (opt == "host")
                            {
                                ps.host = val;
                            }
                            else if (opt == "port")
                            {
                                // A bad port is stored as -1 and marks the whole file as in error.
                                if (!int.TryParse(val, out ps.port))
                                {
                                    ps.port = -1;
                                    ps.settingsError = "Port is not a valid integer. Value: " + val;
                                }
                            }
                            else if (opt == "user")
                            {
                                ps.user = val;
                            }
                            else if (opt == "domain")
                            {
                                ps.domain = val;
                            }
                            else if (opt == "pwd")
                            {
                                ps.pwd = val;
                            }
                            else if (opt == "epwd")
                            {
                                // Encrypted password
                                string dpwd = "";
                                try
                                {
                                    dpwd = EncryptionUtil.Decrypt(val);
                                }
                                catch
                                {
                                }

                                // A value that fails to decrypt, or decrypts to "", is ignored, so
                                // pwd keeps whatever an earlier pwd or epwd line set.
                                if (dpwd != "")
                                {
                                    ps.pwd = dpwd;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ps.settingsError = ex.Message;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ps.settingsError = ex.Message;
            }

            return ps;
        }

        /// <summary>
        /// Lets callers pass a null log, as TestProxy does.
        /// </summary>
        private static void LogWrapper(Log log, string text)
        {
            if (log != null)
            {
                log.Write(text);
            }
        }

        /// <summary>
        /// Command-line check. It reads -host (required), -port (default 80), -user, -domain, -pwd
        /// and -epwd, then prints them. It installs the proxy as the process default and downloads
        /// a page through it, reporting success when the text "gbar" appears. Errors are printed,
        /// not thrown.
        /// </summary>
        public static void TestProxy(string[] args)
        {
            try
            {
                ProxySetting ps = new ProxySetting();

                ps.host = MyUtility.ArgGetString(args, "-host", "");
                if (ps.host == "")
                {
                    Console.WriteLine("Missing required option: -host <hostname>");
                    // With no host given, the whole process exits with code 0.
                    Environment.Exit(0);
                }

                ps.port = MyUtility.ArgGetInt(args, "-port", 80);
                ps.user = MyUtility.ArgGetString(args, "-user", "");
                ps.domain = MyUtility.ArgGetString(args, "-domain", "");
                ps.pwd = MyUtility.ArgGetString(args, "-pwd", "");

                string epwd = MyUtility.ArgGetString(args, "-epwd", "");
                // A -epwd that decrypts to a non-empty value replaces -pwd; a failed decryption
                // keeps -pwd.
                if (epwd != "")
                {
                    string dpwd = "";
                    try
                    {
                        dpwd = EncryptionUtil.Decrypt(epwd);
                    }
                    catch
                    {
                    }

                    if (dpwd != "")
                    {
                        ps.pwd = dpwd;
                    }
                }


                Console.WriteLine("Proxy Settings:");
                Console.WriteLine("  Host: " + ps.host);
                Console.WriteLine("  Port: " + ps.port.ToString());
                Console.WriteLine("  User: " + ps.user);
                Console.WriteLine("  Domain: " + ps.domain);

                // Installed with a null log and left as the process default after the test.
                ApplyProxySettings(ps, null);
                using (System.Net.WebClient wc = new System.Net.WebClient())
                {
                    string result = wc.DownloadString("http://google.com");
                    if (result.Contains("gbar"))
                    {
                        Console.WriteLine("Result: Success");
                    }
                    else
                    {
                        Console.WriteLine("Result: Failed");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Results: FAILED. " + ex.ToString());
            }
        }

    } // class
} // namespace Utility.Network
