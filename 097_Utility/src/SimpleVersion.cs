/*
 * Holds a four-part version number whose parts are set only in the constructor, and compares two
 * versions part by part.
 */
using System;

namespace Utility
{
    public class SimpleVersion : IEquatable<SimpleVersion>
    {
        public SimpleVersion(int major, int minor, int micro, int update)
        {
            Major = major;
            Minor = minor;
            Micro = micro;
            Update = update;
        }

        public int Major { get; private set; }

        public int Minor { get; private set; }

        public int Micro { get; private set; }

        public int Update { get; private set; }

        /// <summary>
        /// A null argument gives false; otherwise all four parts must match. The == null test
        /// compares references because the class defines no == operator.
        /// </summary>
        public bool Equals(SimpleVersion other)
        {
            if (other == null) return false;
            if (Major != other.Major) return false;
            if (Minor != other.Minor) return false;
            if (Micro != other.Micro) return false;

            return Update == other.Update;
        }
    }
}
