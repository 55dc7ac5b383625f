// Replacement for the SnmpSharpNet library, which no package registry serves. Written from
// SolvaTia's calls only: a variable binding's value with its BER type byte and its text form.
using System;
using System.Linq;
using System.Text;

namespace SnmpSharpNet
{
    /// <summary>
    /// A value returned by an agent: the type byte as sent on the wire and the raw content.
    /// </summary>
    public class AsnType
    {
        private readonly byte[] content;

        internal AsnType(byte type, byte[] content)
        {
            Type = type;
            this.content = content;
        }

        /// <summary>
        /// BER type: 0x02 Integer, 0x04 OctetString, 0x05 Null, 0x06 Oid, 0x40 IpAddress,
        /// 0x41 Counter32, 0x42 Gauge32, 0x43 TimeTicks, 0x46 Counter64, 0x80-0x82 v2c exceptions.
        /// </summary>
        public byte Type { get; private set; }

        /// <summary>
        /// The value as text.
        /// </summary>
        public override string ToString()
        {
            switch (Type)
            {
                case 0x02:
                    return Ber.DecodeSigned(content).ToString();
                case 0x04:
                case 0x44:
                    // Printable text stays text; anything else (MAC addresses, binary) is hex.
                    if (content.All(b => (b >= 32 && b < 127) || b == 9 || b == 10 || b == 13))
                    {
                        return Encoding.ASCII.GetString(content);
                    }
                    return BitConverter.ToString(content).Replace("-", " ");
                case 0x05:
                    return "Null";
                case 0x06:
                    return new Oid(Ber.DecodeOid(content)).ToString();
                case 0x40:
                    return string.Join(".", content);
                case 0x43:
                    ulong t = Ber.DecodeUnsigned(content);
                    return string.Format("{0}d {1}h {2}m {3}s {4}ms", t / 8640000, t / 360000 % 24, t / 6000 % 60, t / 100 % 60, t % 100 * 10);
                case 0x41:
                case 0x42:
                case 0x46:
                    return Ber.DecodeUnsigned(content).ToString();
                case 0x80:
                    return "noSuchObject";
                case 0x81:
                    return "noSuchInstance";
                case 0x82:
                    return "endOfMibView";
                default:
                    return BitConverter.ToString(content).Replace("-", " ");
            }
        }
    }
}
