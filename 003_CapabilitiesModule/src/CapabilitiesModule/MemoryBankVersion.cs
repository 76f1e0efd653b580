using System;

namespace CapabilitiesModule
{
    /// <summary>
    /// Version of a memory bank: its last addressable location and its content version.
    /// </summary>
    public class MemoryBankVersion : IEquatable<MemoryBankVersion>
    {
        public MemoryBankVersion(int lastLocation, int contentVersion)
        {
            LastLocation = lastLocation;
            ContentVersion = contentVersion;
        }

        public int LastLocation { get; private set; }

        public int ContentVersion { get; private set; }

        public bool Equals(MemoryBankVersion other)
        {
            return other != null && LastLocation == other.LastLocation && ContentVersion == other.ContentVersion;
        }

        public override bool Equals(object obj) => Equals(obj as MemoryBankVersion);

        public override int GetHashCode() => (LastLocation << 8) ^ ContentVersion;
    }

    /// <summary>
    /// A sub capability together with the memory bank and bank version it was read from.
    /// </summary>
    public class VersionedSubCapability : ICloneable
    {
        public SubCapability SubCapability { get; set; }

        public ushort MemoryBankId { get; set; }

        public MemoryBankVersion Version { get; set; }

        public object Clone()
        {
            return new VersionedSubCapability
            {
                SubCapability = SubCapability,
                MemoryBankId = MemoryBankId,
                Version = Version == null ? null : new MemoryBankVersion(Version.LastLocation, Version.ContentVersion)
            };
        }
    }
}
