using System;
using System.IO;
using System.Net;
using System.ServiceModel;
using NetworkDetectiveInspector.Service.ReporterTransfer;
using NetworkDetectiveInspector.Service.ReporterTransfer.Interfaces;

namespace Examples
{
    /// <summary>
    /// Fetches a file (or, with key "-", the connector file) from a Reporter through
    /// ReporterTransferFactory and prints its size, or saves it when an output path is given.
    /// </summary>
    static class ReporterExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 6)
            {
                Console.WriteLine("usage: Examples.exe reporter <host[:port]> <domain> <user> <pwd> <key|-> [save-to]");
                return 1;
            }
            // The caller decides to trust the Reporter's certificate; here every certificate is
            // taken, as the stand-in's is self-signed.
            ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => true;

            IReporterTransfer client = new ReporterTransferFactory().Create(args[1]);
            ReporterFileRequest request = new ReporterFileRequest { Domain = args[2], User = args[3], Pwd = args[4], Key = args[5] };
            ReporterFileResponse response;
            try
            {
                response = args[5] == "-" ? client.GetConnectorFile(request) : client.GetFile(request);
            }
            catch (FaultException ex)
            {
                Console.WriteLine("Reporter fault: " + ex.Message);
                return 1;
            }

            Console.WriteLine("{0}: {1} bytes (domain {2}, user {3})", args[5] == "-" ? "connector file" : response.Key,
                response.Contents == null ? 0 : response.Contents.Length, response.Domain, response.User);
            if (args.Length > 6)
            {
                File.WriteAllBytes(args[6], response.Contents ?? new byte[0]);
                Console.WriteLine("saved to " + args[6]);
            }
            return 0;
        }
    }
}
