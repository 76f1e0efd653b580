/*
 * Older data contract for a luminaire type, marked obsolete throughout. IdLuminaire12NC and
 * NominalAOC are explicit serialized names that differ in casing from their properties, so
 * renaming those properties does not change the wire format. CreateDate has no DataMember
 * attribute and is not serialized; CloudDatabaseHandler fills it from the stored timestamp.
 */
using System.Collections.Generic;

namespace DatabaseHandler.EcoFactoryLink
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Obsolete]
    public class LuminaireType
    {
        [DataMember]
        [Obsolete]
        public string ConfigDateTime { get; set; }

        [DataMember(Name = "IdLuminaire12NC")]
        [Obsolete]
        public string IdLuminaire12Nc { get; set; }

        [DataMember]
        [Obsolete]
        public string DeviceName { get; set; }

        [DataMember]
        [Obsolete]
        public string LuminaireVersion { get; set; }

        [DataMember]
        [Obsolete]
        public int MinLumenOutput { get; set; }

        [DataMember]
        [Obsolete]
        public int MaxLumenOutput { get; set; }

        [DataMember]
        [Obsolete]
        public int NominalPower { get; set; }

        [DataMember(Name = "NominalAOC")]
        [Obsolete]
        public int NominalAoc { get; set; }

        [DataMember]
        [Obsolete]
        public Object ImageId { get; set; }

        [DataMember]
        [Obsolete]
        public List<List<int>> CorrectionTable { get; set; }

        public DateTime CreateDate { get; set; }
    }
}
