// Stand-in for the device upload models of IO.Swagger.Model (generated Component Cloud client): a JSON:API
// resource object with firmware attributes and relationships to its device type and fixture.
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    [DataContract]
    public class DevicesPayload
    {
        public DevicesPayload(DevicesPayloadResourceObject data) { Data = data; }

        [DataMember(Name = "data")]
        public DevicesPayloadResourceObject Data { get; set; }
    }

    [DataContract]
    public class DevicesPayloadResourceObject
    {
        public DevicesPayloadResourceObject(string type, DevicesBaseAttributes attributes, DevicesPayloadRelationships relationships)
        {
            Type = type;
            Attributes = attributes;
            Relationships = relationships;
        }

        [DataMember(Name = "type")]
        public string Type { get; set; }

        [DataMember(Name = "attributes")]
        public DevicesBaseAttributes Attributes { get; set; }

        [DataMember(Name = "relationships")]
        public DevicesPayloadRelationships Relationships { get; set; }
    }

    [DataContract]
    public class DevicesBaseAttributes
    {
        public DevicesBaseAttributes(int? firmwareMajorVersion, int? firmwareMinorVersion, int? svnRevision)
        {
            FirmwareMajorVersion = firmwareMajorVersion;
            FirmwareMinorVersion = firmwareMinorVersion;
            SvnRevision = svnRevision;
        }

        [DataMember(Name = "firmwareMajorVersion")]
        public int? FirmwareMajorVersion { get; set; }

        [DataMember(Name = "firmwareMinorVersion")]
        public int? FirmwareMinorVersion { get; set; }

        [DataMember(Name = "svnRevision")]
        public int? SvnRevision { get; set; }
    }

    [DataContract]
    public class DevicesPayloadRelationships
    {
        public DevicesPayloadRelationships(DevicesPayloadRelationshipsDeviceType deviceType, DevicesPayloadRelationshipsFixture fixture)
        {
            DeviceType = deviceType;
            Fixture = fixture;
        }

        [DataMember(Name = "deviceType")]
        public DevicesPayloadRelationshipsDeviceType DeviceType { get; set; }

        [DataMember(Name = "fixture", EmitDefaultValue = false)]
        public DevicesPayloadRelationshipsFixture Fixture { get; set; }
    }

    [DataContract]
    public class DevicesPayloadRelationshipsDeviceType
    {
        public DevicesPayloadRelationshipsDeviceType(DevicesRelationshipsDeviceTypeData data) { Data = data; }

        [DataMember(Name = "data")]
        public DevicesRelationshipsDeviceTypeData Data { get; set; }
    }

    [DataContract]
    public class DevicesRelationshipsDeviceTypeData
    {
        public DevicesRelationshipsDeviceTypeData(string type, string id)
        {
            Type = type;
            Id = id;
        }

        [DataMember(Name = "type")]
        public string Type { get; set; }

        [DataMember(Name = "id")]
        public string Id { get; set; }
    }

    /// <summary>The device's link to its fixture (the caller sends none).</summary>
    [DataContract]
    public class DevicesPayloadRelationshipsFixture
    {
    }
}
