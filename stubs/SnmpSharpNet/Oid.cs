// Replacement for the SnmpSharpNet library, which no package registry serves. Written from
// SolvaTia's calls only: an object identifier shown in dotted form and usable as a dictionary key.
using System;
using System.Linq;

namespace SnmpSharpNet
{
    /// <summary>
    /// An SNMP object identifier such as 1.3.6.1.2.1.1.5.0.
    /// </summary>
    public class Oid
    {
        private readonly uint[] parts;

        /// <summary>
        /// Parses a dotted OID; a leading dot is allowed.
        /// </summary>
        public Oid(string dotted)
        {
            parts = dotted.Trim().TrimStart('.').Split('.').Select(uint.Parse).ToArray();
            if (parts.Length < 2)
            {
                throw new FormatException("An OID needs at least two parts: " + dotted);
            }
        }

        internal Oid(uint[] parts)
        {
            this.parts = parts;
        }

        internal uint[] Parts
        {
            get { return parts; }
        }

        /// <summary>
        /// True when this OID lies strictly below root.
        /// </summary>
        internal bool IsChildOf(Oid root)
        {
            return parts.Length > root.parts.Length && root.parts.SequenceEqual(parts.Take(root.parts.Length));
        }

        /// <summary>
        /// Lexicographic order of OIDs, the order an agent walks them in.
        /// </summary>
        internal int CompareTo(Oid other)
        {
            for (int i = 0; i < Math.Min(parts.Length, other.parts.Length); i++)
            {
                if (parts[i] != other.parts[i])
                {
                    return parts[i].CompareTo(other.parts[i]);
                }
            }
            return parts.Length.CompareTo(other.parts.Length);
        }

        public override string ToString()
        {
            return string.Join(".", parts);
        }

        public override bool Equals(object obj)
        {
            Oid other = obj as Oid;
            return other != null && parts.SequenceEqual(other.parts);
        }

        public override int GetHashCode()
        {
            int hash = 17;
            foreach (uint p in parts)
            {
                hash = hash * 31 + (int)p;
            }
            return hash;
        }
    }
}
