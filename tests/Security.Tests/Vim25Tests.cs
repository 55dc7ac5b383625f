/*
 * Calls the generated SOAP client directly against the same server script. It checks that the
 * InstallIoFilter_Task binding works as a synchronous call and through the event-based
 * asynchronous pattern. It also checks the binding when the server returns a fault.
 * RetrieveServiceContent and Login open the session and must come before the task calls.
 */
using System.Net;
using System.Threading;
using System.Web.Services.Protocols;
using Vim25Api;
using Xunit;

namespace Security.Tests
{
    [Collection("certificate check")]
    public class Vim25Tests : IClassFixture<VSphereStandIn>
    {
        private readonly VSphereStandIn server;

        public Vim25Tests(VSphereStandIn server)
        {
            this.server = server;
        }

        [Fact]
        public void GeneratedInstallIoFilterTaskRoundTripsSyncAndAsync()
        {
            // Accepts the server's certificate; the callback stays set after the test, which is
            // why this class is in the certificate-check collection.
            ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => true;
            // The CookieContainer keeps the session cookie from Login, so later calls run inside
            // that session.
            var service = new VimService { Url = "https://" + server.Host + "/sdk", CookieContainer = new CookieContainer() };
            ServiceContent content = service.RetrieveServiceContent(new ManagedObjectReference { type = "ServiceInstance", Value = "ServiceInstance" });
            service.Login(content.sessionManager, VSphereStandIn.User, VSphereStandIn.Password, null);
            var manager = new ManagedObjectReference { type = "IoFilterManager", Value = "ioFilterManager" };
            var host = new ManagedObjectReference { type = "HostSystem", Value = "ha-host" };

            ManagedObjectReference first = service.InstallIoFilter_Task(manager, "http://127.0.0.1/f.vib", host);
            Assert.Equal("Task", first.type);
            Assert.StartsWith("task-", first.Value);

            var done = new ManualResetEvent(false);
            InstallIoFilter_TaskCompletedEventArgs result = null;
            // The handler runs on another thread, so the event lets the test wait for it; the
            // 20-second limit fails the test instead of hanging.
            service.InstallIoFilter_TaskCompleted += (s, e) => { result = e; done.Set(); };
            service.InstallIoFilter_TaskAsync(manager, "http://127.0.0.1/f.vib", host, "state");
            Assert.True(done.WaitOne(20000));
            Assert.Null(result.Error);
            Assert.Equal("state", result.UserState);
            // Each call creates a new task, so the two references differ.
            Assert.NotEqual(first.Value, result.Result.Value);

            // An unknown host makes the server reply with a fault, which surfaces as
            // SoapException.
            var fault = Assert.Throws<SoapException>(() => service.InstallIoFilter_Task(manager, "http://127.0.0.1/f.vib", new ManagedObjectReference { type = "HostSystem", Value = "missing" }));
            Assert.Contains("compRes", fault.Message);
        }
    }
}
