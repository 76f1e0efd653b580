using System.Collections.Generic;

internal static class CapabilityListFactory
{
    internal static List<CapabilityEntry> CreateCapabilities(int version)
    {
        switch (version)
        {
            case 5:
                return new ProfileBase().GetCapabilityBytes();
            case 6:
                return new StandardProfile().GetCapabilityBytes();
            case 9:
                return new CoreProfile().GetCapabilityBytes();
            case 10:
                return new LegacyProfile().GetCapabilityBytes();
            case 11:
                return new ExtendedProfile().GetCapabilityBytes();
            case 12:
            default:
                return new ModernProfile().GetCapabilityBytes();
        }
    }

    internal static List<PropertyData> CreateFeatures(int version)
    {
        switch (version)
        {
            case 5:
                return new ProfileBase().GetEntries();
            case 6:
                return new StandardProfile().GetEntries();
            case 9:
                return new CoreProfile().GetEntries();
            case 10:
                return new LegacyProfile().GetEntries();
            case 11:
                return new ExtendedProfile().GetEntries();
            case 12:
            default:
                return new ModernProfile().GetEntries();
        }
    }
}

internal static class FeatureSetFactory
{
    internal static List<PropertyData> CreateFeatureSet(int version)
    {
        switch (version)
        {
            case 5:
                return new PropertyCatalog().GetEntries();
            case 6:
                return new PropertyCatalogVariant().GetEntries();
            case 7:
                return new EmptyPropertyCatalog().GetEntries();
            case 8:
                return new SecondaryEmptyCatalog().GetEntries();
            case 9:
            default:
                return new TertiaryEmptyCatalog().GetEntries();
        }
    }
}

internal static class FeatureSetFactoryExtended
{
    internal static List<PropertyData> CreateExtendedFeatureSet(int version)
    {
        switch (version)
        {
            case 5:
                return new ProductDataBase().GetEntries();
            case 6:
                return new OptionsDataWithExtras().GetEntries();
            case 7:
                return new CurveProductData().GetEntries();
            case 8:
                return new VoltageCurveSelectionOptions().GetEntries();
            case 9:
                return new ProductOptions().GetEntries();
            case 10:
                return new RangeProductData().GetEntries();
            case 11:
                return new TimingProductData().GetEntries();
            case 12:
                return new ProductOptionsExtended().GetEntries();
            case 13:
                return new ProductOptionsExtra().GetEntries();
            case 14:
                return new PropertyDataBuilder().GetEntries();
            default:
                return new ExtendedProductData().GetEntries();
        }
    }
}

internal static class CapabilityDefaultFactory
{
    internal static List<CapabilityEntry> CreateDefaultCapabilities(int version)
    {
        switch (version)
        {
            default:
                return new CapabilityProvider().GetCapabilityBytes();
        }
    }
}

internal static class FeatureDefaultFactory
{
    internal static List<PropertyData> CreateDefaultFeatures(int version)
    {
        switch (version)
        {
            default:
                return new PropertyListBuilder().GetEntries();
        }
    }
}

internal static class CapabilityBranchFactory
{
    internal static List<CapabilityEntry> CreateBranchCapabilities(int version)
    {
        switch (version)
        {
            case 5:
                return new CapabilitySetA().GetCapabilityBytes();
            case 0:
            default:
                return new CapabilityOverrides().GetCapabilityBytes();
        }
    }
}

internal static class FeatureSimpleFactory
{
    internal static List<PropertyData> CreateSimpleFeatures(int version)
    {
        switch (version)
        {
            default:
                return new FirstPropertySet().GetEntries();
        }
    }
}

internal static class FeatureAltFactory
{
    internal static List<PropertyData> CreateAltFeatures(int version)
    {
        switch (version)
        {
            default:
                return new SecondPropertySet().GetEntries();
        }
    }
}

internal static class CapabilityBranchFactoryB
{
    internal static List<CapabilityEntry> CreateBranchCapabilitiesB(int version)
    {
        switch (version)
        {
            case 5:
                return new BaseCapabilitySet().GetCapabilityBytes();
            case 0:
            default:
                return new FirstCapabilitySet().GetCapabilityBytes();
        }
    }
}

internal static class FeatureThirdFactory
{
    internal static List<PropertyData> CreateThirdFeatures(int version)
    {
        switch (version)
        {
            default:
                return new ThirdPropertySet().GetEntries();
        }
    }
}

internal static class FeatureFourthFactory
{
    internal static List<PropertyData> CreateFourthFeatures(int version)
    {
        switch (version)
        {
            default:
                return new PropertySetFour().GetEntries();
        }
    }
}

internal static class CapabilityFifthFactory
{
    internal static List<CapabilityEntry> CreateFifthCapabilities(int version)
    {
        switch (version)
        {
            default:
                return new ShortCapabilitySet().GetCapabilityBytes();
        }
    }
}

internal static class CapabilityBranchFactoryC
{
    internal static List<CapabilityEntry> CreateBranchCapabilitiesC(int version)
    {
        switch (version)
        {
            case 5:
                return new SingleCapabilitySet().GetCapabilityBytes();
            case 0:
            default:
                return new ExtraCapabilitySet().GetCapabilityBytes();
        }
    }
}

internal static class CapabilityBranchFactoryD
{
    internal static List<CapabilityEntry> CreateBranchCapabilitiesD(int version)
    {
        switch (version)
        {
            case 5:
                return new TripleCapabilitySet().GetCapabilityBytes();
            case 0:
            default:
                return new ExtendedCapabilityList().GetCapabilityBytes();
        }
    }
}

internal static class CapabilityMiscFactory
{
    internal static List<CapabilityEntry> CreateMiscCapabilities(int version)
    {
        switch (version)
        {
            default:
                return new CoreCapabilitySet().GetCapabilityBytes();
        }
    }
}

internal static class FeatureMiscFactory
{
    internal static List<PropertyData> CreateMiscFeatures(int version)
    {
        switch (version)
        {
            default:
                return new SingleProperySet().GetEntries();
        }
    }
}

internal static class MixedFactory
{
    internal static List<PropertyData> CreateMixedFeatures(int version)
    {
        switch (version)
        {
            case 5:
                return new LargePropertySet().GetEntries();
            case 0:
            default:
                return new PropertyCatalog2().GetEntries();
        }
    }

    internal static List<CapabilityEntry> CreateMixedCapabilities(int version)
    {
        switch (version)
        {
            default:
                return new LargePropertySet().GetCapabilities();
        }
    }
}

internal static class MultiVersionFactory
{
    internal static List<CapabilityEntry> CreateCapabilityVariant(int version)
    {
        switch (version)
        {
            case 5:
                return new ProfileProviderBase().GetCapabilityBytes();
            case 6:
                return new ProfileProviderLegacy().GetCapabilityBytes();
            case 7:
                return new ProfileProviderExtended().GetCapabilityBytes();
            case 8:
                return new ProfileProviderFinal().GetCapabilityBytes();
            case 9:
                return new VersionOnePropertyBuilder().GetCapabilityBytes();
            case 10:
                return new VersionOneCapabilityBuilder().GetCapabilityBytes();
            case 11:
                return new VersionTwoPropertyBuilder().GetCapabilityBytes();
            case 12:
                return new VersionTwoCapabilityBuilder().GetCapabilityBytes();
            case 13:
            default:
                return new CapabilityListProvider().GetCapabilityBytes();
        }
    }

    internal static List<PropertyData> CreateFeatureVariant(int version)
    {
        switch (version)
        {
            case 5:
                return new ProfileProviderBase().GetEntries();
            case 6:
                return new ProfileProviderLegacy().GetEntries();
            case 7:
                return new ProfileProviderExtended().GetEntries();
            case 8:
                return new ProfileProviderFinal().GetEntries();
            case 9:
                return new VersionOnePropertyBuilder().GetEntries();
            case 10:
                return new VersionOneCapabilityBuilder().GetEntries();
            case 11:
                return new VersionTwoPropertyBuilder().GetEntries();
            case 12:
            default:
                return new VersionTwoCapabilityBuilder().GetEntries();
        }
    }
}

internal static class CapabilityFactoryB
{
    internal static List<CapabilityEntry> CreateCapabilityVariantB(int version)
    {
        switch (version)
        {
            default:
                return new BaseCapabilityProvider().GetCapabilityBytes();
        }
    }
}

internal static class CapabilityFactoryC
{
    internal static List<CapabilityEntry> CreateCapabilityVariantC(int version)
    {
        switch (version)
        {
            case 5:
                return new ExtendedCapabilityProvider().GetCapabilityBytes();
            case 6:
                return new ExtraCapabilityProvider().GetCapabilityBytes();
            case 7:
                return new OptionalCapabilityProviderLevelOne().GetCapabilityBytes();
            case 8:
                return new OptionalCapabilityProviderLevelTwo().GetCapabilityBytes();
            case 9:
                return new OptionalCapabilityProviderLevelThree().GetCapabilityBytes();
            case 10:
            case 11:
                return new CapabilityDefaults().GetCapabilityBytes();
            case 12:
            default:
                return new ExtendedCapabilityDefaults().GetCapabilityBytes();
        }
    }
}

internal static class FeatureFactoryC
{
    internal static List<CapabilityEntry> CreateFeatureVariantC(int version)
    {
        switch (version)
        {
            case 5:
                return new EmptyCapabilitySet().GetCapabilityBytes();
            case 6:
                return new EmptyCapabilityBase().GetCapabilityBytes();
            case 7:
                return new EmptyCapabilityOverride().GetCapabilityBytes();
            case 8:
                return new ExtendedCapabilitySet().GetCapabilityBytes();
            case 9:
            default:
                return new BasicCapabilityList().GetCapabilityBytes();
        }
    }
}

internal static class MixedFactoryB
{
    internal static List<CapabilityEntry> CreateCapabilityVariantD(int version)
    {
        switch (version)
        {
            case 5:
                return new CorePropertyProvider().GetCapabilityBytes();
            case 6:
                return new LegacyPropertyBuilder().GetCapabilityBytes();
            case 7:
                return new PropertyDataProvider().GetCapabilityBytes();
            case 8:
                return new PropertyDataBase().GetCapabilityBytes();
            case 9:
            default:
                return new PropertyDataSource().GetCapabilityBytes();
        }
    }

    internal static List<PropertyData> CreateFeatureVariantD(int version)
    {
        switch (version)
        {
            case 5:
                return new CorePropertyProvider().GetEntries();
            case 6:
                return new LegacyPropertyBuilder().GetEntries();
            case 7:
                return new PropertyDataProvider().GetEntries();
            case 8:
                return new PropertyDataBase().GetEntries();
            case 9:
            default:
                return new PropertyDataSource().GetEntries();
        }
    }
}

internal static class CapabilityFactoryD
{
    internal static List<CapabilityEntry> CreateCapabilityVariantE(int version)
    {
        switch (version)
        {
            case 5:
                return new SecondaryCapabilityProvider().GetCapabilityBytes();
            case 6:
                return new SecondaryCapabilityItemsNarrow().GetCapabilityBytes();
            case 7:
                return new SecondaryCapabilityItemsWide().GetCapabilityBytes();
            case 8:
                return new SecondaryOptionalItemsBasic().GetCapabilityBytes();
            case 9:
            default:
                return new SecondaryOptionalItemsFull().GetCapabilityBytes();
        }
    }
}

internal static class CapabilityFactoryE
{
    internal static List<CapabilityEntry> CreateCapabilityVariantF(int version)
    {
        switch (version)
        {
            default:
                return new CapabilityListProvider2().GetCapabilityBytes();
        }
    }
}
