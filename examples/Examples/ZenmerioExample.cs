/*
 * Calls two helpers. ZenmerioHelper talks to a backup appliance with a user and password; each
 * call leaves its result in LastJsonObject and any failure in LastErrorMessage. ZenmerioMspHelper
 * talks to an MSP endpoint with a client id and secret, and its calls return collections. An
 * optional eighth argument replaces the static TokenUrl before the MSP helper is built.
 */
using System;
using System.Net;
using ZenmerioUtil;

namespace Examples
{
    /// <summary>
    /// Reads the backup appliance's backups and restores, then the MSP API's lists.
    /// </summary>
    static class ZenmerioExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 7)
            {
                Console.WriteLine("usage: Examples.exe zenmerio <appliance-host[:port]> <user> <password> <msp-endpoint> <client-id> <client-secret> [token-url]");
                return 1;
            }
            // The caller decides to trust the hosts' certificates; here every certificate is taken,
            // as the stand-in's is self-signed.
            ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => true;

            // The constructor takes user, password and then host, so args[1], the host, goes in
            // last.
            var appliance = new ZenmerioHelper(args[2], args[3], args[1]);
            appliance.GetBackups();
            // Only this first call is checked; an error from GetRestores would go unreported.
            if (appliance.LastErrorMessage != "")
            {
                Console.WriteLine("appliance error: " + appliance.LastErrorMessage);
                return 2;
            }
            Console.WriteLine("backups: " + appliance.LastJsonObject.ToString(Newtonsoft.Json.Formatting.None));
            // GetRestores replaces LastJsonObject, so the backups have to be printed before this
            // call.
            appliance.GetRestores();
            Console.WriteLine("restores: " + appliance.LastJsonObject.ToString(Newtonsoft.Json.Formatting.None));

            if (args.Length > 7)
            {
                // TokenUrl is static, so it must be set before the helper is constructed, and it
                // then holds for every helper made afterwards.
                ZenmerioMspHelper.TokenUrl = args[7];
            }
            var msp = new ZenmerioMspHelper(args[4], args[5], args[6]);
            Console.WriteLine("appliances: " + msp.GetAppliances().Count);
            Console.WriteLine("assets: " + msp.GetAssets().Count);
            Console.WriteLine("backups: " + msp.GetBackups().Count);
            Console.WriteLine("alerts: " + msp.GetBackupIqAlerts(ZenmerioAlertType.alert).Count);
            foreach (var customer in msp.GetCustomers())
            {
                // Each customer's "id" is passed to the GetAssets overload, which counts only that
                // customer's assets.
                Console.WriteLine("customer " + customer["id"] + " " + customer["name"] + ": "
                    + msp.GetAssets(customer["id"].ToString()).Count + " assets");
            }
            return 0;
        }
    }
}
