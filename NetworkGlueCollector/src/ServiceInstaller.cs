using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace NetworkGlueCollector
{
    /// <summary>
    /// Adds and deletes a Windows service through the service control manager (advapi32).
    /// Each failure throws a Win32Exception with the manager's error code.
    /// </summary>
    public static class ServiceInstaller
    {
        /// <summary>
        /// These are the Win32 values that the advapi32 calls below expect.
        /// </summary>
        private const uint SC_MANAGER_ALL_ACCESS = 0xF003F;
        private const uint SERVICE_ALL_ACCESS = 0xF01FF;
        private const uint DELETE = 0x10000;
        private const uint SERVICE_WIN32_OWN_PROCESS = 0x10;
        private const uint SERVICE_INTERACTIVE_PROCESS = 0x100;
        private const uint SERVICE_AUTO_START = 2;
        private const uint SERVICE_DEMAND_START = 3;
        private const uint SERVICE_ERROR_NORMAL = 1;

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr OpenSCManager(string machineName, string databaseName, uint desiredAccess);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateService(IntPtr scManager, string serviceName, string displayName, uint desiredAccess, uint serviceType, uint startType, uint errorControl, string binaryPathName, string loadOrderGroup, IntPtr tagId, string dependencies, string serviceStartName, string password);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr OpenService(IntPtr scManager, string serviceName, uint desiredAccess);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool DeleteService(IntPtr service);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool CloseServiceHandle(IntPtr handle);

        /// <summary>
        /// Creates the service as its own process, run as LocalSystem, started automatically or
        /// on demand, and allowed to interact with the desktop when interactive is set.
        /// </summary>
        public static void InstallService(string path, string name, string displayName, bool autoStart, bool interactive)
        {
            // Null machine and database names open the local machine's active service database.
            // Full access requires an elevated process.
            IntPtr scManager = OpenSCManager(null, null, SC_MANAGER_ALL_ACCESS);
            if (scManager == IntPtr.Zero)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            try
            {
                // The interactive flag is added only on request. Program installs with it off.
                uint serviceType = SERVICE_WIN32_OWN_PROCESS | (interactive ? SERVICE_INTERACTIVE_PROCESS : 0);
                uint startType = autoStart ? SERVICE_AUTO_START : SERVICE_DEMAND_START;
                // A null account and password make the service run as LocalSystem, and null
                // dependencies mean none. CreateService fails if the name is already taken.
                IntPtr service = CreateService(scManager, name, displayName, SERVICE_ALL_ACCESS, serviceType, startType, SERVICE_ERROR_NORMAL, path, null, IntPtr.Zero, null, null, null);
                if (service == IntPtr.Zero)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                // The service is not started here. Its handle is only needed to confirm creation,
                // so it is closed at once.
                CloseServiceHandle(service);
            }
            finally
            {
                // The manager handle is closed in finally, so it is released even when a
                // Win32Exception is thrown above.
                CloseServiceHandle(scManager);
            }
        }

        /// <summary>
        /// Marks the service for deletion. The manager removes it once its process has ended.
        /// </summary>
        public static void UnInstallService(string name)
        {
            IntPtr scManager = OpenSCManager(null, null, SC_MANAGER_ALL_ACCESS);
            if (scManager == IntPtr.Zero)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            try
            {
                // DELETE is the only right DeleteService needs, so no more is requested.
                IntPtr service = OpenService(scManager, name, DELETE);
                if (service == IntPtr.Zero)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
                try
                {
                    if (!DeleteService(service))
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                    }
                }
                finally
                {
                    CloseServiceHandle(service);
                }
            }
            finally
            {
                CloseServiceHandle(scManager);
            }
        }
    }
}
