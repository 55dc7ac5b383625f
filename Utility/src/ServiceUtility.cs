using System;
using System.ServiceProcess;

namespace Utility
{
    /// <summary>
    /// Starts, stops and reports on a Windows service through the service control manager,
    /// waiting up to the given number of milliseconds for each change.
    /// </summary>
    public static class ServiceUtility
    {
        /// <summary>
        /// Start and Stop throw when the service cannot change state. WaitForStatus throws
        /// System.ServiceProcess.TimeoutException once the timeout passes.
        /// </summary>
        public static void ServiceStart(string serviceName, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(serviceName);
            service.Start();
            service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMilliseconds(timeoutMilliseconds));
        }

        public static void ServiceStop(string serviceName, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(serviceName);
            service.Stop();
            service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMilliseconds(timeoutMilliseconds));
        }

        public static void ServiceRestart(string serviceName, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(serviceName);
            // Status is read once here. Each wait gets the full timeout, so a restart can take up
            // to twice timeoutMilliseconds.
            if (service.Status != ServiceControllerStatus.Stopped)
            {
                service.Stop();
                service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMilliseconds(timeoutMilliseconds));
            }
            service.Start();
            service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMilliseconds(timeoutMilliseconds));
        }

        public static string ServiceStatus(string serviceName)
        {
            ServiceController service = new ServiceController(serviceName);
            // Returns the enum name, such as "Running" or "Stopped".
            return service.Status.ToString();
        }
    }
}
