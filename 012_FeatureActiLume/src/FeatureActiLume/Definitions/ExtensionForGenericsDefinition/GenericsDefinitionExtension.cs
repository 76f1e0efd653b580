namespace FeatureActiLume.Definitions.ExtensionForGenericsDefinition
{
    using GenericsDefinition;
    using static FeatureActiLume.Definitions.Constants;

    internal partial class GenericsDefinitionExtension
    {
    }
}
