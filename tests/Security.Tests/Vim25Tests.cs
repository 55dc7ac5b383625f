using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Vim25Api;
using Xunit;

namespace Security.Tests
{
    public class Vim25Tests
    {
        [Fact]
        public void InstallIoFilterTaskRoundTripsSyncAndAsync()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/sdk/");
            listener.Start();
            string request = null, action = null;
            var server = new Thread(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    HttpListenerContext c = listener.GetContext();
                    action = c.Request.Headers["SOAPAction"];
                    request = new StreamReader(c.Request.InputStream).ReadToEnd();
                    byte[] b = Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Body>"
                        + "<InstallIoFilter_TaskResponse xmlns=\"urn:vim25\"><returnval type=\"Task\">task-" + i + "</returnval></InstallIoFilter_TaskResponse></soapenv:Body></soapenv:Envelope>");
                    c.Response.ContentType = "text/xml; charset=utf-8";
                    c.Response.OutputStream.Write(b, 0, b.Length);
                    c.Response.Close();
                }
            }) { IsBackground = true };
            server.Start();
            try
            {
                var service = new VimService { Url = "http://127.0.0.1:" + port + "/sdk", Timeout = 20000 };
                var manager = new ManagedObjectReference { type = "IoFilterManager", Value = "ioFilterManager" };
                var cluster = new ManagedObjectReference { type = "ClusterComputeResource", Value = "domain-c7" };

                ManagedObjectReference task = service.InstallIoFilter_Task(manager, "http://127.0.0.1/f.vib", cluster);
                Assert.Equal("Task", task.type);
                Assert.Equal("task-0", task.Value);
                Assert.Equal("\"urn:vim25/6.0\"", action);
                Assert.Contains("<InstallIoFilter_Task xmlns=\"urn:vim25\"><_this type=\"IoFilterManager\">ioFilterManager</_this><vibUrl>http://127.0.0.1/f.vib</vibUrl><compRes type=\"ClusterComputeResource\">domain-c7</compRes></InstallIoFilter_Task>", request);

                var done = new ManualResetEvent(false);
                InstallIoFilter_TaskCompletedEventArgs result = null;
                service.InstallIoFilter_TaskCompleted += (s, e) => { result = e; done.Set(); };
                service.InstallIoFilter_TaskAsync(manager, "http://127.0.0.1/f.vib", cluster, "state");
                Assert.True(done.WaitOne(20000));
                Assert.Null(result.Error);
                Assert.Equal("state", result.UserState);
                Assert.Equal("task-1", result.Result.Value);
            }
            finally
            {
                listener.Close();
            }
        }
    }
}
