using FeaturesHandler.Activity;

namespace WorkflowActivities.Storage
{
    /// <summary>
    /// Storage of the MultiOne Basic workflow: the workflow storage plus the values the Basic
    /// read/start actions carry (AOC current and 1-10V dim level read from one device, written to the next).
    /// </summary>
    public class MultiOneBasicStorage : WorkflowStorage,
        IInitializeFeaturesToWriteActivityContent, ICreateAocFeatureActivityContent, IReadAocValueActivityContent,
        ICreateMinDimLevel1To10VFeatureActivityContent, IReadMinDimLevel1To10VActivityContent
    {
        public uint? AocValueToWrite { get; set; }

        public int? LightLevelToWrite { get; set; }

        public bool ShouldReadAocValue { get; set; }

        public int ReadAocValue { get; set; }

        public bool ShouldReadMinDimLevel1To10V { get; set; }

        public int? ReadLightLevel { get; set; }

    }

    /// <summary>Storage of the MultiOne Express workflow: the Basic storage (the application profile is the workflow storage's).</summary>
    public class MultiOneExpressStorage : MultiOneBasicStorage
    {
    }
}
