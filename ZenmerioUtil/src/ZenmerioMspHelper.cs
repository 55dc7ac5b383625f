/*
 * Client for a paged REST API secured with OAuth2 client credentials. The constructor fetches a
 * bearer token at once through GetToken, so building an instance makes a network call and throws
 * if authentication fails. Later calls reuse that token through SetHeaders. Each public Get method
 * names a resource path and optional query filters and hands them to GetArray, which walks every
 * page and merges the items into one JArray. Unlike ZenmerioHelper, failures are thrown to the
 * caller rather than stored.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using System.Threading;

namespace ZenmerioUtil
{
    /// <summary>
    /// Member names are sent as the type query value by GetBackupIqAlerts, so renaming a member
    /// changes the request.
    /// </summary>
    public enum ZenmerioAlertType
    {
        alert = 0,
        job = 1,
        conditional = 2,
        helix = 3
    }
    public class ZenmerioMspHelper
    {
        public string ClientId { get; set; }

        public string ClientSecret { get; set; }

        public string Endpoint { get; set; }

        /// <summary>
        /// Set once in the constructor and never refreshed in this class.
        /// </summary>
        private string ApiToken { get; set; }

        /// <summary>
        /// Static, so changing it affects later GetToken calls on every instance, but not tokens
        /// already fetched.
        /// </summary>
        public static string TokenUrl { get; set; } = "https://login.backup.net/connect/token";

        public ZenmerioMspHelper(string endpoint, string clientId, string clientSecret)
        {
            Endpoint = endpoint;
            ClientId = clientId;
            ClientSecret = clientSecret;
            ApiToken = GetToken();
        }

        /// <summary>
        /// Add appends rather than replaces the Authorization header, so this must run once per
        /// WebClient.
        /// </summary>
        private void SetHeaders(WebHeaderCollection headers)
        {
            headers.Add("Authorization", "Bearer " + this.ApiToken);
            headers[HttpRequestHeader.ContentType] = "application/json";
            headers["Accept"] = "*/*";
        }

        public string GetToken()
        {
            String token = null;
            string tokenUrl = TokenUrl;
            string combinedCredentials = ClientId + ":" + ClientSecret;
            // Credentials are sent as HTTP Basic auth: the ASCII bytes of ClientId:ClientSecret,
            // base64-encoded.
            string base64Credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(combinedCredentials));
            string postData = "grant_type=client_credentials";

            try
            {
                using (var wr = new WebClient() { Encoding = Encoding.UTF8 })
                {
                    wr.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    wr.Headers.Add("Authorization", "Basic " + base64Credentials);
                    wr.Headers["Accept"] = "*/*";
                    wr.Headers[HttpRequestHeader.AcceptEncoding] = "identity";

                    var response = wr.UploadString(new Uri(tokenUrl), "POST", postData);

                    var data = JObject.Parse(response);
                    token = data["access_token"].ToString();
                }

            }
            catch (WebException exc)
            {
                // Without a response there is nothing to parse, so the original exception
                // propagates.
                if (exc.Response == null)
                    throw;
                using (StreamReader sr = new StreamReader(exc.Response.GetResponseStream()))
                {
                    string responseText = sr.ReadToEnd();

                    // A non-blank error body becomes an Exception carrying the OAuth error code,
                    // with invalid_client reported as an authentication failure. A blank body
                    // falls through to rethrow the WebException.
                    if (!String.IsNullOrWhiteSpace(responseText))
                    {
                        var data = JObject.Parse(responseText);

                        if (data["error"].ToString() == "invalid_client")
                        {
                            throw new Exception("Unable to Authenticate");
                        }
                        else
                        {
                            throw new Exception(data["error"].ToString());
                        }
                    }
                }
                throw;
            }

            return token;
        }

        public JArray GetAppliances()
        {
            return this.GetArray("v1/appliances");
        }

        public JArray GetAssets()
        {
            return this.GetArray("v1/assets", "include[backups]=last");
        }

        public JArray GetAssets(string customerId)
        {
            // customerId is concatenated without URL escaping, so it must already be valid inside
            // a query string.
            return this.GetArray("v1/assets", "customer_id=" + customerId + "&include[backups]=last&include[links]=all");
        }

        public JArray GetBackupIqAlerts(ZenmerioAlertType alertType)
        {
            return this.GetArray("v1/backupiq/alerts", "type=" + alertType.ToString());
        }
        public JArray GetBackups()
        {
            return this.GetArray("v1/backups");
        }

        public JArray GetCustomers()
        {
            return this.GetArray("v1/customers", "order_by=name");
        }

        /// <summary>
        /// Pages through a list endpoint 50 items at a time until the page count from the
        /// Paging-Total-Pages header is reached, optionally prefixing the paging parameters with
        /// filters.
        /// </summary>
        private JArray GetArray(string url, string filters = null)
        {
            int pageSize = 50;

            JArray results = new JArray();
            try
            {
                using (WebClient wc = new WebClient())
                {
                    SetHeaders(wc.Headers);

                    int pageNumber = 1;
                    // Starts at 1 so the first page is always fetched; the real page count comes
                    // from that page's response.
                    int lastPage = 1;

                    while (pageNumber <= lastPage)
                    {
                        string resourceUrl = null;
                        if (filters == null)
                        {
                            resourceUrl = string.Format("{0}/{1}?page_size={2}&page_number={3}", this.Endpoint, url, pageSize, pageNumber);
                        }
                        else
                        {
                            resourceUrl = string.Format("{0}/{1}?{2}&page_size={3}&page_number={4}", this.Endpoint, url, filters, pageSize, pageNumber);
                        }

                        // Spaces successive page requests at least 110 ms apart.
                        Thread.Sleep(110);

                        var response = wc.DownloadString(new Uri(resourceUrl));
                        JArray resultArray = JArray.Parse(response);

                        try
                        {
                            // Convert.ToInt32 turns a missing header (null) into 0, which ends the
                            // loop after the current page. A non-numeric value throws, is
                            // swallowed and keeps the previous count. Example: a header of 3 means
                            // pages 1, 2 and 3 are fetched.
                            lastPage = Convert.ToInt32(wc.ResponseHeaders["Paging-Total-Pages"]);
                        }
                        catch (Exception) { }

                        pageNumber++;
                        // Merge appends this page's items after those already collected, keeping
                        // page order.
                        results.Merge(resultArray);
                    }
                }
            }
            catch (WebException exc)
            {
                if (exc.Response != null)
                {
                    using (StreamReader sr = new StreamReader(exc.Response.GetResponseStream()))
                    {
                        string responseText = sr.ReadToEnd();

                        try
                        {
                            var resp = exc.Response as System.Net.HttpWebResponse;

                            if (resp != null)
                            {

                            }
                        }
                        catch (Exception) { }

                    }
                }
                // Every WebException is rethrown after any response body is read; other exceptions
                // are not caught in this method at all.
                throw;
            }

            return results;
        }
    }
}
