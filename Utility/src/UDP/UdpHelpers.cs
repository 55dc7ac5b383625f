/*
 * Sends ASCII text over UDP, either as a broadcast on the local network or to one named host. Each
 * send first binds a local port by trying successive port numbers until one works, then closes it
 * afterwards. Errors come back as the returned message string rather than being thrown.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Threading;

namespace Utility.UDP
{
    public static class UdpHelpers
    {
        /// <summary>
        /// Tries ports upward from startPort until a UdpClient binds, and never gives up, so the
        /// call blocks for as long as no port can be bound. Once the number passes 65000 it wraps
        /// to 2000: a busy 65000 leads to 65001, which is reset to 2000 before the next attempt.
        /// </summary>
        public static UdpClient GetRandomUdpPort(int startPort)
        {
            UdpClient l = null;

            while (true)
            {
                try
                {
                    if (startPort > 65000) startPort = 2000;

                    l = new UdpClient(startPort);
                    return l;
                }
                catch
                {
                }

                startPort++;
                // Each failed bind waits 250 ms before trying the next port.
                Thread.Sleep(250);
            }
        }

        /// <summary>
        /// Returns an empty string on success, otherwise the message of the first exception hit
        /// while binding or sending.
        /// </summary>
        public static string UdpSend(int port, string msg)
        {
            string res = "";

            try
            {
                UdpClient l = GetRandomUdpPort(3000);

                try
                {
                    IPEndPoint target = new IPEndPoint(IPAddress.Parse("255.255.255.255"), port);
                    byte[] bytes = Encoding.ASCII.GetBytes(msg);
                    l.Send(bytes, bytes.Length, target);
                }
                catch (Exception ex)
                {
                    res = ex.Message;
                }

                // The inner catch handles every send error, so the client is closed whether or not
                // the send worked.
                l.Close();
            }
            catch (Exception ex)
            {
                res = ex.Message;
            }

            return res;
        }

        /// <summary>
        /// Same flow as UdpSend, but the host name or IP text is handed to Send, so lookup failures
        /// also come back as the returned message.
        /// </summary>
        public static string UdpSendToHostname(int port, string msg, string hostnameOrIp)
        {
            string res = "";

            try
            {
                UdpClient l = GetRandomUdpPort(3000);

                try
                {
                    byte[] bytes = Encoding.ASCII.GetBytes(msg);
                    l.Send(bytes, bytes.Length, hostnameOrIp, port);
                }
                catch (Exception ex)
                {
                    res = ex.Message;
                }

                l.Close();
            }
            catch (Exception ex)
            {
                res = ex.Message;
            }

            return res;
        }
    }

}
