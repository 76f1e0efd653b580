/*
 * Picks a factory method from a memory bank's agc value and returns the capability or feature list
 * it builds for the given version. Both readers read agc once and compare it in turn against
 * values from StringResources.aas, passing the version on unchanged. Keys 148, 13, 157 and 153
 * appear in both readers and lead to the same factory classes, so such a bank can yield both kinds
 * of list. A value that matches no key gives null, not an empty list.
 */
using System.Collections.Generic;

internal static class MemoryBankReaders
{
    /// <summary>
    /// The checks run top to bottom and the first match returns, so if two indices ever gave the
    /// same value, the earlier branch would win.
    /// </summary>
    internal static List<CapabilityEntry> ReadCapabilities(MemoryBank memoryBank, int version)
    {
        // Stored once so every comparison below tests the same value.
        ushort bankType = memoryBank.agc;
        if (bankType == StringResources.aas(148)) {
            return CapabilityListFactory.CreateCapabilities(version);
        }
        if (bankType == StringResources.aas(145)) {
            return CapabilityDefaultFactory.CreateDefaultCapabilities(version);
        }
        if (bankType == StringResources.aas(13)) {
            return MultiVersionFactory.CreateCapabilityVariant(version);
        }
        if (bankType == StringResources.aas(156)) {
            return CapabilityFactoryB.CreateCapabilityVariantB(version);
        }
        if (bankType == StringResources.aas(155)) {
            return CapabilityFactoryC.CreateCapabilityVariantC(version);
        }
        if (bankType == StringResources.aas(157)) {
            return MixedFactoryB.CreateCapabilityVariantD(version);
        }
        if (bankType == StringResources.aas(147)) {
            return CapabilityFactoryD.CreateCapabilityVariantE(version);
        }
        if (bankType == StringResources.aas(146)) {
            return CapabilityFactoryE.CreateCapabilityVariantF(version);
        }
        if (bankType == StringResources.aas(150)) {
            return CapabilityMiscFactory.CreateMiscCapabilities(version);
        }
        if (bankType == StringResources.aas(144)) {
            return CapabilityBranchFactoryD.CreateBranchCapabilitiesD(version);
        }
        if (bankType == StringResources.aas(153)) {
            return MixedFactory.CreateMixedCapabilities(version);
        }
        if (bankType == StringResources.aas(152)) {
            return CapabilityFifthFactory.CreateFifthCapabilities(version);
        }
        if (bankType == StringResources.aas(154)) {
            return CapabilityBranchFactoryC.CreateBranchCapabilitiesC(version);
        }
        if (bankType == StringResources.aas(149)) {
            return CapabilityBranchFactoryB.CreateBranchCapabilitiesB(version);
        }
        if (bankType == StringResources.aas(151)) {
            return FeatureFactoryC.CreateFeatureVariantC(version);
        }
        if (bankType == StringResources.aas(158)) {
            return CapabilityBranchFactory.CreateBranchCapabilities(version);
        }
        // Reached when no key matches; callers must test for null before iterating, since null is
        // distinct from an empty capability list.
        return null;
    }

    /// <summary>
    /// Uses the same first-match dispatch as ReadCapabilities, but over its own key set, and
    /// returns PropertyData lists instead.
    /// </summary>
    internal static List<PropertyData> ReadFeatures(MemoryBank memoryBank, int version)
    {
        ushort bankType = memoryBank.agc;
        if (bankType == StringResources.aas(148)) {
            return CapabilityListFactory.CreateFeatures(version);
        }
        // A bank whose agc equals aas(161) gets a feature set here, but ReadCapabilities returns
        // null for it because 161 is not one of its keys.
        if (bankType == StringResources.aas(161)) {
            return FeatureSetFactory.CreateFeatureSet(version);
        }
        if (bankType == StringResources.aas(160)) {
            return FeatureSetFactoryExtended.CreateExtendedFeatureSet(version);
        }
        if (bankType == StringResources.aas(13)) {
            return MultiVersionFactory.CreateFeatureVariant(version);
        }
        if (bankType == StringResources.aas(157)) {
            return MixedFactoryB.CreateFeatureVariantD(version);
        }
        if (bankType == StringResources.aas(162)) {
            return FeatureAltFactory.CreateAltFeatures(version);
        }
        if (bankType == StringResources.aas(163)) {
            return FeatureMiscFactory.CreateMiscFeatures(version);
        }
        if (bankType == StringResources.aas(153)) {
            return MixedFactory.CreateMixedFeatures(version);
        }
        if (bankType == StringResources.aas(159)) {
            return FeatureFourthFactory.CreateFourthFeatures(version);
        }
        if (bankType == StringResources.aas(165)) {
            return FeatureThirdFactory.CreateThirdFeatures(version);
        }
        if (bankType == StringResources.aas(164)) {
            return FeatureDefaultFactory.CreateDefaultFeatures(version);
        }
        if (bankType == StringResources.aas(166)) {
            return FeatureSimpleFactory.CreateSimpleFeatures(version);
        }
        // Null for any unmatched value, which includes capability-only keys such as 145.
        return null;
    }
}
