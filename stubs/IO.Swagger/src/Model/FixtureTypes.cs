// Stand-in for the fixture type models of IO.Swagger.Model (generated Component Cloud client): a JSON:API
// list of fixture type resource objects { "type", "id", "attributes": { ... } }.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    [DataContract]
    public class FixtureTypesResponse
    {
        public FixtureTypesResponse(List<FixtureTypesResourceObject> data)
        {
            Data = data;
        }

        [DataMember(Name = "data")]
        public List<FixtureTypesResourceObject> Data { get; set; }
    }

    [DataContract]
    public class FixtureTypesResourceObject
    {
        [DataMember(Name = "type")]
        public string Type { get; set; }

        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "attributes")]
        public FixtureTypesAttributes Attributes { get; set; }
    }

    [DataContract]
    public class FixtureTypesAttributes
    {
        [DataMember(Name = "commercialName")]
        public string CommercialName { get; set; }

        [DataMember(Name = "oemCustomData1")]
        public string OemCustomData1 { get; set; }

        [DataMember(Name = "oemCustomData2")]
        public string OemCustomData2 { get; set; }

        [DataMember(Name = "oemCustomData3")]
        public string OemCustomData3 { get; set; }

        [DataMember(Name = "uid12nc")]
        public string Uid12nc { get; set; }

        [DataMember(Name = "version")]
        public string Version { get; set; }

        [DataMember(Name = "maxLumenOutput")]
        public int? MaxLumenOutput { get; set; }

        [DataMember(Name = "minLumenOutput")]
        public int? MinLumenOutput { get; set; }

        [DataMember(Name = "nominalAoc")]
        public int? NominalAoc { get; set; }

        [DataMember(Name = "nominalPower")]
        public int? NominalPower { get; set; }

        [DataMember(Name = "variant")]
        public int? Variant { get; set; }
    }
}
