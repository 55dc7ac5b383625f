// Replacement for the SnmpSharpNet library, which no package registry serves. The BER encoding
// and decoding of SNMP v1/v2c messages that SimpleSnmp sends and reads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SnmpSharpNet
{
    /// <summary>
    /// A decoded response PDU.
    /// </summary>
    internal class SnmpResponse
    {
        public int RequestId;
        public int ErrorStatus;
        public List<KeyValuePair<Oid, AsnType>> VarBinds = new List<KeyValuePair<Oid, AsnType>>();
    }

    internal static class Ber
    {
        public const byte GetRequest = 0xA0;
        public const byte GetNextRequest = 0xA1;
        public const byte Response = 0xA2;
        public const byte GetBulkRequest = 0xA5;

        /// <summary>
        /// Builds a whole message: version, community and a PDU whose varbinds carry Null values.
        /// For GetBulk, a and b are non-repeaters and max-repetitions; otherwise they are zero.
        /// </summary>
        public static byte[] Message(SnmpVersion version, string community, byte pduType, int requestId, int a, int b, IEnumerable<Oid> oids)
        {
            byte[] varBinds = oids.SelectMany(o => Tlv(0x30, Tlv(0x06, EncodeOid(o.Parts)).Concat(Tlv(0x05)))).ToArray();
            byte[] pdu = Tlv(pduType, Integer(requestId), Integer(a), Integer(b), Tlv(0x30, varBinds));
            return Tlv(0x30, Integer((int)version), Tlv(0x04, Encoding.ASCII.GetBytes(community)), pdu);
        }

        /// <summary>
        /// Reads a Response message; throws on anything else.
        /// </summary>
        public static SnmpResponse ParseResponse(byte[] buf)
        {
            byte tag;
            int pos = 0;
            byte[] msg = Read(buf, ref pos, out tag, 0x30);
            pos = 0;
            Read(msg, ref pos, out tag, 0x02);
            Read(msg, ref pos, out tag, 0x04);
            byte[] pdu = Read(msg, ref pos, out tag, Response);
            SnmpResponse r = new SnmpResponse();
            pos = 0;
            r.RequestId = (int)DecodeSigned(Read(pdu, ref pos, out tag, 0x02));
            r.ErrorStatus = (int)DecodeSigned(Read(pdu, ref pos, out tag, 0x02));
            Read(pdu, ref pos, out tag, 0x02);
            byte[] list = Read(pdu, ref pos, out tag, 0x30);
            pos = 0;
            while (pos < list.Length)
            {
                byte[] vb = Read(list, ref pos, out tag, 0x30);
                int p = 0;
                Oid oid = new Oid(DecodeOid(Read(vb, ref p, out tag, 0x06)));
                byte[] value = Read(vb, ref p, out tag, 0);
                r.VarBinds.Add(new KeyValuePair<Oid, AsnType>(oid, new AsnType(tag, value)));
            }
            return r;
        }

        /// <summary>
        /// Reads one tag-length-value at pos and returns its content. A non-zero expected tag
        /// must match.
        /// </summary>
        private static byte[] Read(byte[] buf, ref int pos, out byte tag, byte expected)
        {
            tag = buf[pos++];
            if (expected != 0 && tag != expected)
            {
                throw new FormatException(string.Format("BER tag 0x{0:X2} where 0x{1:X2} was expected.", tag, expected));
            }
            int len = buf[pos++];
            if ((len & 0x80) != 0)
            {
                int n = len & 0x7F;
                len = 0;
                for (int i = 0; i < n; i++)
                {
                    len = (len << 8) | buf[pos++];
                }
            }
            byte[] content = new byte[len];
            Array.Copy(buf, pos, content, 0, len);
            pos += len;
            return content;
        }

        private static byte[] Tlv(byte tag, params IEnumerable<byte>[] contents)
        {
            byte[] content = contents.SelectMany(c => c).ToArray();
            List<byte> len = new List<byte>();
            for (int n = content.Length; n > 0; n >>= 8)
            {
                len.Insert(0, (byte)n);
            }
            if (content.Length >= 0x80)
            {
                len.Insert(0, (byte)(0x80 | len.Count));
            }
            else
            {
                len = new List<byte> { (byte)content.Length };
            }
            return new[] { tag }.Concat(len).Concat(content).ToArray();
        }

        private static byte[] Integer(long v)
        {
            List<byte> bytes = new List<byte>();
            do
            {
                bytes.Insert(0, (byte)v);
                v >>= 8;
            }
            while (!(v == 0 && bytes[0] < 0x80) && !(v == -1 && bytes[0] >= 0x80));
            return Tlv(0x02, bytes);
        }

        private static byte[] EncodeOid(uint[] parts)
        {
            List<byte> bytes = new List<byte>();
            for (int i = 1; i < parts.Length; i++)
            {
                uint v = i == 1 ? parts[0] * 40 + parts[1] : parts[i];
                int start = bytes.Count;
                bytes.Add((byte)(v & 0x7F));
                for (v >>= 7; v > 0; v >>= 7)
                {
                    bytes.Insert(start, (byte)(0x80 | (v & 0x7F)));
                }
            }
            return bytes.ToArray();
        }

        public static uint[] DecodeOid(byte[] content)
        {
            List<uint> parts = new List<uint>();
            uint v = 0;
            foreach (byte b in content)
            {
                v = (v << 7) | (uint)(b & 0x7F);
                if ((b & 0x80) == 0)
                {
                    if (parts.Count == 0)
                    {
                        uint first = Math.Min(v / 40, 2);
                        parts.Add(first);
                        parts.Add(v - first * 40);
                    }
                    else
                    {
                        parts.Add(v);
                    }
                    v = 0;
                }
            }
            return parts.ToArray();
        }

        public static long DecodeSigned(byte[] content)
        {
            long v = content.Length > 0 && content[0] >= 0x80 ? -1 : 0;
            foreach (byte b in content)
            {
                v = (v << 8) | b;
            }
            return v;
        }

        public static ulong DecodeUnsigned(byte[] content)
        {
            ulong v = 0;
            foreach (byte b in content)
            {
                v = (v << 8) | b;
            }
            return v;
        }
    }
}
