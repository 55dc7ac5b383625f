// Replacement for the vSphere SDK's AppUtil sample helper library, which no registry serves.
// Written from VMwareDataCollector's calls only: initialize, connect, getConnection, disConnect.
using System;
using System.Collections.Generic;
using System.Net;
using Vim25Api;

namespace AppUtil
{
    /// <summary>
    /// Holds the connection options given on a command line and opens a session on the
    /// vSphere SDK endpoint they name.
    /// </summary>
    public class AppUtil
    {
        private static readonly string[] valueOptions = { "url", "username", "password" };
        private readonly Dictionary<string, string> options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private SvcConnection connection;
        private ServiceContent serviceContent;

        /// <summary>
        /// Parses the options (--url, --username, --password, and the switches --disablesso and
        /// --ignorecert) for the named application.
        /// </summary>
        public static AppUtil initialize(string appName, string[] args)
        {
            AppUtil au = new AppUtil();
            for (int i = 0; i < args.Length; i++)
            {
                if (!args[i].StartsWith("--"))
                {
                    throw new ArgumentException(appName + ": unexpected argument " + args[i]);
                }
                string name = args[i].Substring(2);
                bool takesValue = Array.IndexOf(valueOptions, name.ToLowerInvariant()) >= 0;
                if (takesValue && i + 1 >= args.Length)
                {
                    throw new ArgumentException(appName + ": --" + name + " needs a value");
                }
                au.options[name] = takesValue ? args[++i] : "";
            }
            if (!au.options.ContainsKey("url"))
            {
                throw new ArgumentException(appName + ": --url is required");
            }
            return au;
        }

        private string option(string name)
        {
            string value;
            return options.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>
        /// Opens a session: reads the service content and logs in with the user and password.
        /// Without --disablesso the sign-in service is not used; the password alone goes to Login.
        /// </summary>
        public void connect()
        {
            if (option("ignorecert") != null)
            {
                ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
            }

            VimService service = new VimService();
            service.Url = option("url");
            service.CookieContainer = new CookieContainer();

            ManagedObjectReference serviceInstance = new ManagedObjectReference();
            serviceInstance.type = "ServiceInstance";
            serviceInstance.Value = "ServiceInstance";

            ServiceContent content = service.RetrieveServiceContent(serviceInstance);
            string user = option("disablesso") != null ? option("username") : null;
            service.Login(content.sessionManager, user, option("password"), null);

            serviceContent = content;
            connection = new SvcConnection(service, content.propertyCollector, content.rootFolder);
        }

        /// <summary>
        /// The open connection: the service and the property collector and root folder.
        /// </summary>
        public SvcConnection getConnection()
        {
            if (connection == null)
            {
                throw new InvalidOperationException("not connected");
            }
            return connection;
        }

        /// <summary>
        /// Logs the session out.
        /// </summary>
        public void disConnect()
        {
            if (connection != null)
            {
                connection.Service.Logout(serviceContent.sessionManager);
                connection = null;
            }
        }
    }

    /// <summary>
    /// A logged-in session on a vSphere SDK endpoint.
    /// </summary>
    public class SvcConnection
    {
        public SvcConnection(VimService service, ManagedObjectReference propCol, ManagedObjectReference root)
        {
            Service = service;
            PropCol = propCol;
            Root = root;
        }

        public VimService Service { get; private set; }
        public ManagedObjectReference PropCol { get; private set; }
        public ManagedObjectReference Root { get; private set; }
    }
}
