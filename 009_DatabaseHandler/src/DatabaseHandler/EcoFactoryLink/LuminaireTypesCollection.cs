/*
 * Obsolete paging wrapper for LuminaireType lists. The Order values fix the serialized sequence as
 * total count, then last item index, then the items.
 */
using System.Collections.Generic;

namespace DatabaseHandler.EcoFactoryLink
{
    using System;
    using System.Runtime.Serialization;
    [DataContract]
    [Obsolete]
    public class LuminaireTypesCollection
    {
        [DataMember(Order = 1)]
        [Obsolete]
        public int TotalItems { get; set; }

        [DataMember(Order = 2)]
        [Obsolete]
        public int LastItemIndex { get; set; }

        [DataMember(Order = 3)]
        [Obsolete]
        public List<LuminaireType> LuminaireTypes { get; set; }
    }
}
