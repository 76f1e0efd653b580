/*
 * Data contract describing a fixture type, serialized through the DataContract and DataMember
 * attributes. CloudDatabaseHandler stores and reads eleven of its properties as columns of one
 * table. FixtureTypeId and the DeviceTypes list are serialized but never written to or read from
 * the database there.
 */
namespace DatabaseHandler.EcoFactoryLink
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract]
    public class FixtureType
    {
        [DataMember]
        public string FixtureTypeId { get; set; }

        [DataMember]
        public string CommercialName { get; set; }

        [DataMember]
        public int MinLumenOutput { get; set; }

        [DataMember]
        public int MaxLumenOutput { get; set; }

        [DataMember]
        public int NominalPower { get; set; }

        [DataMember]
        public int NominalAoc { get; set; }

        [DataMember]
        public int Variant { get; set; }

        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public string OemCustomData1 { get; set; }

        [DataMember]
        public string OemCustomData2 { get; set; }

        [DataMember]
        public string OemCustomData3 { get; set; }

        [DataMember]
        public string Uid12Nc { get; set; }

        [DataMember]
        public List<string> DeviceTypes { get; set; }
    }
}
