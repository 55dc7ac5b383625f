/*
 * Tests two HTTP clients against a Python server script loaded with a sample data file. The
 * appliance client logs in with a username and password; the MSP client gets a token with a client
 * id and secret. The fixture constructor points the static token URL at the server and installs an
 * accept-all certificate callback. Both settings are process-wide, so this class runs in the
 * certificate-check collection. Appliance helpers report failures through LastErrorMessage,
 * LastErrorFull and a null LastJsonObject, while MSP helpers throw.
 */
using System;
using System.IO;
using System.Net;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using ZenmerioUtil;

namespace Security.Tests
{
    /// <summary>
    /// Starts stubs/Zenmerio/zenmerio_standin.py and points the token request at it; its
    /// certificate is self-signed, so every certificate is taken.
    /// </summary>
    public class ZenmerioStandIn : StandIn
    {
        public string BaseUrl { get { return "https://" + Host; } }

        public string Host { get { return "127.0.0.1:" + Port; } }

        public ZenmerioStandIn() : base(Path.Combine("Zenmerio", "zenmerio_standin.py"), "\"" + Path.Combine(RepoRoot, "stubs", "Zenmerio", "zenmerio.json") + "\"")
        {
            // Static, so every MSP helper created afterwards fetches its token here whatever base
            // URL it gets; MspListErrorReachesTheCaller relies on that.
            ZenmerioMspHelper.TokenUrl = BaseUrl + "/connect/token";
            ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => true;
        }
    }

    [Collection("certificate check")]
    public class ZenmerioTests : IClassFixture<ZenmerioStandIn>
    {
        private readonly ZenmerioStandIn standIn;

        public ZenmerioTests(ZenmerioStandIn standIn)
        {
            this.standIn = standIn;
        }

        [Fact]
        public void ApplianceLogsInWhenNeededAndReadsBackupsAndRestores()
        {
            // No token is given, so the calls below log in on their own.
            var helper = new ZenmerioHelper("admin", "s3cret", standIn.Host);

            helper.GetBackups();
            Assert.Equal("", helper.LastErrorMessage);
            // LastJsonObject holds the parsed reply of the last call.
            Assert.Equal(new[] { "FileServer", "SQL01" }, helper.LastJsonObject["backups"].Select(b => (string)b["name"]));

            helper.GetRestores();
            Assert.Equal("", helper.LastErrorMessage);
            Assert.Equal("FileServer", (string)helper.LastJsonObject["restores"][0]["asset"]);

            // Login returns only the token; a separate helper given that token reads backups
            // without logging in itself.
            string token = new ZenmerioHelper("admin", "s3cret", standIn.Host).Login();
            Assert.False(string.IsNullOrEmpty(token));
            var byToken = new ZenmerioHelper("admin", "s3cret", standIn.Host);
            byToken.GetBackups(token);
            Assert.Equal("", byToken.LastErrorMessage);
            Assert.Equal("FileServer", (string)byToken.LastJsonObject["backups"][0]["name"]);
            // The server refuses a bad token, and the reason lands in LastErrorMessage rather than
            // in an exception.
            helper.GetBackups("not-a-token");
            Assert.Contains("invalid auth token", helper.LastErrorMessage);
        }

        [Fact]
        public void ApplianceErrorsFillLastErrorAndStop()
        {
            var wrong = new ZenmerioHelper("admin", "wrong", standIn.Host);
            wrong.GetBackups();
            Assert.Contains("invalid username or password", wrong.LastErrorMessage);
            // For an error the server reports, the short and full messages are the same text.
            Assert.Equal(wrong.LastErrorMessage, wrong.LastErrorFull);
            Assert.Null(wrong.LastJsonObject);
            wrong.GetRestores();
            // The failed login also leaves GetRestores with no object.
            Assert.Null(wrong.LastJsonObject);

            // nothing listens on port 1: the exception's text, no response
            var down = new ZenmerioHelper("admin", "s3cret", "127.0.0.1:1");
            Assert.Null(down.Login());
            Assert.NotEqual("", down.LastErrorMessage);
            // The full message includes the exception type name, not just its message.
            Assert.Contains("WebException", down.LastErrorFull);
        }

        [Theory]
        [InlineData("appliances", "A-1,A-2,A-3")]
        [InlineData("assets", "1001,1002,1003,1004,1005")]
        [InlineData("assets 101", "1001,1002,1003")]
        [InlineData("alerts alert", "1,3,4")]
        [InlineData("backups", "501,502,503")]
        [InlineData("customers", "101,102,103")]
        public void MspListsMergeEveryPageWithTheirFilter(string list, string ids)
        {
            var helper = new ZenmerioMspHelper(standIn.BaseUrl, "msp-client", "msp-secret");
            // The first word picks the list; a second word, when present, is the argument of the
            // filtered call.
            string[] parts = list.Split(' ');
            JArray result;
            switch (list)
            {
                case "appliances": result = helper.GetAppliances(); break;
                case "assets": result = helper.GetAssets(); break;
                case "backups": result = helper.GetBackups(); break;
                case "customers": result = helper.GetCustomers(); break;
                default:
                    result = parts[0] == "assets"
                        ? helper.GetAssets(parts[1])
                        : helper.GetBackupIqAlerts((ZenmerioAlertType)Enum.Parse(typeof(ZenmerioAlertType), parts[1]));
                    break;
            }
            // Ids are sorted before joining, so the order in which pages and items arrive does not
            // matter.
            Assert.Equal(ids, string.Join(",", result.Select(r => (string)r["id"]).OrderBy(i => i)));
        }

        [Fact]
        public void MspTokenWithWrongSecretIsUnableToAuthenticate()
        {
            // The constructor fetches the token, so a wrong secret fails there with a plain
            // Exception.
            var error = Assert.Throws<Exception>(() => new ZenmerioMspHelper(standIn.BaseUrl, "msp-client", "wrong"));
            Assert.Equal("Unable to Authenticate", error.Message);
        }

        [Fact]
        public void MspListErrorReachesTheCaller()
        {
            // The token URL is static and still valid, so construction succeeds; only the list
            // requests go to the missing path.
            var helper = new ZenmerioMspHelper(standIn.BaseUrl + "/missing", "msp-client", "msp-secret");
            // The 404 is not caught inside the helper: the WebException reaches the caller.
            var error = Assert.Throws<WebException>(() => helper.GetAppliances());
            Assert.Contains("404", error.Message);
        }
    }
}
