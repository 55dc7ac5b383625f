/*
 * Wraps a host's JSON API behind one login token. Login posts the stored username and password as
 * JSON and keeps the returned auth_token, which GetResource then sends in an AuthToken header on
 * GET requests. The parameterless GetBackups and GetRestores log in on first use and put the
 * parsed reply in LastJsonObject. Request failures caught here are not thrown. Each method clears
 * LastErrorFull and LastErrorMessage at its start and fills them on failure, so callers must check
 * those fields after every call.
 */
using System;
using System.IO;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZenmerioUtil
{
    public class ZenmerioHelper
    {
        private string Host { get; set; }

        private string Username { get; set; }

        private string Password { get; set; }

        /// <summary>
        /// Token from the last successful Login; it stays null or empty until then, and that is
        /// what makes GetBackups and GetRestores log in first.
        /// </summary>
        private string AuthCode { get; set; }

        /// <summary>
        /// Reset to empty at the start of each request method, so a non-empty value after a call
        /// means that call failed.
        /// </summary>
        public string LastErrorFull { get; set; }

        public string LastErrorMessage { get; set; }

        /// <summary>
        /// Parsed reply of the last GetBackups or GetRestores call; becomes null when GetResource
        /// fails.
        /// </summary>
        public JObject LastJsonObject { get; set; }

        public ZenmerioHelper(string username, string password, string host)
        {
            Username = username;
            Password = password;
            Host = host;
        }

        public String Login()
        {
            // Cleared first so a stale error from an earlier call cannot make GetBackups or
            // GetRestores think this login failed.
            LastErrorFull = "";
            LastErrorMessage = "";
            String res = null;
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Headers["Accept"] = "*/*";
                    string url = String.Format("https://{0}/api/{1}", Host, "login");

                    JObject obj = new JObject();
                    obj["username"] = this.Username;
                    obj["password"] = this.Password;
                    string json = obj.ToString(Formatting.None);

                    var response = wc.UploadString(new Uri(url), "POST", json);
                    var data = JObject.Parse(response);

                    // A reply without auth_token throws here and lands in the generic catch,
                    // leaving AuthCode unchanged and res null.
                    res = data["auth_token"].ToString();
                    this.AuthCode = res;
                }
            }
            catch (WebException exc)
            {
                // No HTTP response came back, for example a connection or name lookup failure, so
                // only the exception itself can be recorded.
                if (exc.Response == null)
                {
                    LastErrorFull = exc.ToString();
                    LastErrorMessage = exc.Message;
                }
                else
                {
                    // The server answered with an error status; its body is parsed as JSON and
                    // stored whole in both error fields.
                    using (StreamReader sr = new StreamReader(exc.Response.GetResponseStream()))
                    {
                        string responseText = sr.ReadToEnd();
                        var data = JObject.Parse(responseText);

                        LastErrorMessage = data.ToString();
                        LastErrorFull = data.ToString();
                    }
                }
            }
            catch (Exception exc)
            {
                LastErrorFull = exc.ToString();
                LastErrorMessage = exc.Message;
            }

            return res;
        }

        /// <summary>
        /// Uses the caller's token rather than the stored AuthCode and never logs in itself. On
        /// success the reply replaces LastJsonObject; on failure LastJsonObject keeps its earlier
        /// value.
        /// </summary>
        public void GetBackups(string authCode)
        {
            LastErrorFull = "";
            LastErrorMessage = "";
            try
            {
                using (WebClient wc = new WebClient())
                {

                    wc.Headers["Accept"] = "*/*";
                    wc.Headers["AuthToken"] = authCode;

                    string url = string.Format("https://{0}/api/backups", Host);

                    var response = wc.DownloadString(new Uri(url));
                    this.LastJsonObject = JObject.Parse(response);
                }
            }
            catch (WebException exc)
            {
                if (exc.Response == null)
                {
                    LastErrorFull = exc.ToString();
                    LastErrorMessage = exc.Message;
                    return;
                }
                using (StreamReader sr = new StreamReader(exc.Response.GetResponseStream()))
                {
                    string responseText = sr.ReadToEnd();
                    var data = JObject.Parse(responseText);

                    LastErrorFull = data.ToString();
                    LastErrorMessage = data.ToString();
                }
            }
            catch (Exception exc)
            {
                LastErrorFull = exc.ToString();
                LastErrorMessage = exc.Message;
            }
        }

        /// <summary>
        /// Shared GET helper for the lazy-login methods. It builds the URL from Host and the
        /// resource name under /api/ and returns the parsed object, or null with the error fields
        /// set.
        /// </summary>
        private JObject GetResource(string resource)
        {
            JObject dataObj = null;
            LastErrorFull = "";
            LastErrorMessage = "";
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Headers["Accept"] = "*/*";
                    wc.Headers["AuthToken"] = AuthCode;

                    string url = string.Format("https://{0}/api/{1}", Host, resource);

                    var response = wc.DownloadString(new Uri(url));
                    dataObj = JObject.Parse(response);
                }
            }
            catch (WebException exc)
            {
                if (exc.Response == null)
                {
                    LastErrorFull = exc.ToString();
                    LastErrorMessage = exc.Message;
                    return dataObj;
                }
                using (StreamReader sr = new StreamReader(exc.Response.GetResponseStream()))
                {
                    string responseText = sr.ReadToEnd();
                    var data = JObject.Parse(responseText);
                    LastErrorFull = data.ToString();
                    LastErrorMessage = data.ToString();
                }
            }
            catch (Exception exc)
            {
                LastErrorFull = exc.ToString();
                LastErrorMessage = exc.Message;
            }

            return dataObj;
        }

        public void GetBackups()
        {
            if (String.IsNullOrEmpty(this.AuthCode))
            {
                Login();
                // Login reset LastErrorFull to empty, so any text now means the login failed;
                // LastJsonObject is then left as it was.
                if (LastErrorFull != "") return;
            }
            // A failed request here stores null in LastJsonObject.
            this.LastJsonObject = GetResource("backups");
        }

        public void GetRestores()
        {
            if (String.IsNullOrEmpty(this.AuthCode))
            {
                Login();
                if (LastErrorFull != "") return;
            }
            this.LastJsonObject = GetResource("restore");
        }
    }
}
