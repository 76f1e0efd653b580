// Stand-in for the fixture upload models of IO.Swagger.Model (generated Component Cloud client): a JSON:API
// resource object with attributes and a relationship to its fixture type.
using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    [DataContract]
    public class FixturesPayload
    {
        public FixturesPayload(FixturesPayloadResourceObject data) { Data = data; }

        [DataMember(Name = "data")]
        public FixturesPayloadResourceObject Data { get; set; }
    }

    [DataContract]
    public class FixturesPayloadResourceObject
    {
        public FixturesPayloadResourceObject(string type, FixturesBaseAttributes attributes, FixturesPayloadRelationships relationships)
        {
            Type = type;
            Attributes = attributes;
            Relationships = relationships;
        }

        [DataMember(Name = "type")]
        public string Type { get; set; }

        [DataMember(Name = "attributes")]
        public FixturesBaseAttributes Attributes { get; set; }

        [DataMember(Name = "relationships")]
        public FixturesPayloadRelationships Relationships { get; set; }
    }

    [DataContract]
    public class FixturesBaseAttributes
    {
        public FixturesBaseAttributes(string productionCode, string productionLocation, DateTime? productionDateTime)
        {
            ProductionCode = productionCode;
            ProductionLocation = productionLocation;
            ProductionDateTime = productionDateTime;
        }

        [DataMember(Name = "productionCode")]
        public string ProductionCode { get; set; }

        [DataMember(Name = "productionLocation")]
        public string ProductionLocation { get; set; }

        [DataMember(Name = "productionDateTime")]
        public DateTime? ProductionDateTime { get; set; }
    }

    [DataContract]
    public class FixturesPayloadRelationships
    {
        public FixturesPayloadRelationships(FixturesPayloadRelationshipsFixtureType fixtureType) { FixtureType = fixtureType; }

        [DataMember(Name = "fixtureType")]
        public FixturesPayloadRelationshipsFixtureType FixtureType { get; set; }
    }

    [DataContract]
    public class FixturesPayloadRelationshipsFixtureType
    {
        public FixturesPayloadRelationshipsFixtureType(FixturesRelationshipsFixtureTypeData data) { Data = data; }

        [DataMember(Name = "data")]
        public FixturesRelationshipsFixtureTypeData Data { get; set; }
    }

    [DataContract]
    public class FixturesRelationshipsFixtureTypeData
    {
        public FixturesRelationshipsFixtureTypeData(string type, string id)
        {
            Type = type;
            Id = id;
        }

        [DataMember(Name = "type")]
        public string Type { get; set; }

        [DataMember(Name = "id")]
        public string Id { get; set; }
    }
}
