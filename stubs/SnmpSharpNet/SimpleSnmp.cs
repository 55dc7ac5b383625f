// Replacement for the SnmpSharpNet library, which no package registry serves. Written from
// SolvaTia's calls only: SNMP v1/v2c Get and Walk against an agent on UDP port 161.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SnmpSharpNet
{
    /// <summary>
    /// SNMP protocol versions; the value is the version number sent in the message.
    /// </summary>
    public enum SnmpVersion
    {
        Ver1 = 0,
        Ver2 = 1
    }

    /// <summary>
    /// Sends Get, GetNext and GetBulk requests to one agent with one community string.
    /// </summary>
    public class SimpleSnmp
    {
        private const int Port = 161;
        private const int MaxRepetitions = 20;
        private static int lastRequestId = new Random().Next(1, int.MaxValue / 2);
        private readonly IPEndPoint peer;
        private readonly string community;

        /// <summary>
        /// Resolves host (name or address); Valid is false when it cannot be resolved.
        /// </summary>
        public SimpleSnmp(string host, string community)
        {
            this.community = community;
            try
            {
                IPAddress address;
                if (!IPAddress.TryParse(host, out address))
                {
                    address = Dns.GetHostAddresses(host).First(a => a.AddressFamily == AddressFamily.InterNetwork);
                }
                peer = new IPEndPoint(address, Port);
            }
            catch
            {
                peer = null;
            }
        }

        /// <summary>
        /// How long to wait for each response, in milliseconds.
        /// </summary>
        public int Timeout { get; set; } = 2000;

        /// <summary>
        /// When true, Get and Walk return null on failure instead of throwing.
        /// </summary>
        public bool SuppressExceptions { get; set; } = true;

        /// <summary>
        /// True when the agent address and community are usable.
        /// </summary>
        public bool Valid
        {
            get { return peer != null && community != null; }
        }

        /// <summary>
        /// Gets the given OIDs in one request. An error status from the agent (for example
        /// noSuchName in v1) is a failure.
        /// </summary>
        public Dictionary<Oid, AsnType> Get(SnmpVersion version, string[] oids)
        {
            try
            {
                SnmpResponse r = Request(version, Ber.GetRequest, 0, oids.Select(o => new Oid(o)).ToArray());
                if (r.ErrorStatus != 0)
                {
                    throw new InvalidOperationException("The agent answered with error status " + r.ErrorStatus + ".");
                }
                return r.VarBinds.ToDictionary(vb => vb.Key, vb => vb.Value);
            }
            catch (Exception) when (SuppressExceptions)
            {
                return null;
            }
        }

        /// <summary>
        /// Walks the subtree below rootOid: GetNext in v1, GetBulk in v2c. The walk ends at the
        /// first OID outside the subtree, at endOfMibView, or (v1) at noSuchName.
        /// </summary>
        public Dictionary<Oid, AsnType> Walk(SnmpVersion version, string rootOid)
        {
            try
            {
                Oid root = new Oid(rootOid);
                Oid last = root;
                Dictionary<Oid, AsnType> found = new Dictionary<Oid, AsnType>();
                bool more = true;
                while (more)
                {
                    SnmpResponse r = version == SnmpVersion.Ver1
                        ? Request(version, Ber.GetNextRequest, 0, last)
                        : Request(version, Ber.GetBulkRequest, MaxRepetitions, last);
                    if (r.ErrorStatus == 2 && version == SnmpVersion.Ver1)
                    {
                        break;
                    }
                    if (r.ErrorStatus != 0)
                    {
                        throw new InvalidOperationException("The agent answered with error status " + r.ErrorStatus + ".");
                    }
                    more = r.VarBinds.Count > 0;
                    foreach (KeyValuePair<Oid, AsnType> vb in r.VarBinds)
                    {
                        // An OID that does not increase would loop for ever, so it ends the walk too.
                        if (vb.Value.Type == 0x82 || !vb.Key.IsChildOf(root) || vb.Key.CompareTo(last) <= 0)
                        {
                            more = false;
                            break;
                        }
                        found[vb.Key] = vb.Value;
                        last = vb.Key;
                    }
                }
                return found;
            }
            catch (Exception) when (SuppressExceptions)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends one request and waits up to Timeout for the response with the same request id.
        /// </summary>
        private SnmpResponse Request(SnmpVersion version, byte pduType, int maxRepetitions, params Oid[] oids)
        {
            if (!Valid)
            {
                throw new InvalidOperationException("The SNMP agent address or community is not valid.");
            }
            int id = Interlocked.Increment(ref lastRequestId);
            byte[] msg = Ber.Message(version, community, pduType, id, 0, maxRepetitions, oids);
            Stopwatch watch = Stopwatch.StartNew();
            using (UdpClient udp = new UdpClient(peer.AddressFamily))
            {
                udp.Connect(peer);
                udp.Send(msg, msg.Length);
                while (true)
                {
                    int left = Timeout - (int)watch.ElapsedMilliseconds;
                    if (left <= 0)
                    {
                        throw new TimeoutException("No answer from " + peer + " within " + Timeout + " ms.");
                    }
                    udp.Client.ReceiveTimeout = left;
                    byte[] reply;
                    try
                    {
                        IPEndPoint from = null;
                        reply = udp.Receive(ref from);
                    }
                    catch (SocketException ex) when (ex.SocketErrorCode == SocketError.TimedOut || ex.SocketErrorCode == SocketError.WouldBlock)
                    {
                        continue;
                    }
                    SnmpResponse r = Ber.ParseResponse(reply);
                    if (r.RequestId == id)
                    {
                        return r;
                    }
                }
            }
        }
    }
}
