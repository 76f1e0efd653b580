/*
 * A node, data container and field name together form a key with value equality, so separately
 * built keys match in hash-based collections.
 */
using NetworkLayout;

namespace FeatureDiagnostics
{
    public class DcDataKey
    {
        public NetworkNode Node { get; set; }
        public string DataContainer { get; set; }
        public string Field { get; set; }

        public override bool Equals(object obj)
        {
            var key = (DcDataKey) obj;

            return key.Field == Field && key.DataContainer == DataContainer && key.Node == Node;
        }

        public override int GetHashCode()
        {
            // The hash mixes only Field and DataContainer, and both must be non-null or
            // GetHashCode throws. Node affects Equals only.
            var prime = RegisterMap.rm(2);
            var hash = RegisterMap.rm(1);

            hash = hash * prime + Field.GetHashCode();
            hash = hash * prime + DataContainer.GetHashCode();

            return hash;
        }
    }
}
