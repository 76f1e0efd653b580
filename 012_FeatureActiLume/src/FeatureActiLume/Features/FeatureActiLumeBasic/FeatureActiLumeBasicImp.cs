namespace FeatureActiLume.Features.FeatureActiLumeBasic
{
    using System.Runtime.Versioning;
    using global::FeatureActiLume.Features.FeatureActiLume;
    using global::FeatureActiLume.Features.FeatureActiLume.ProjectHierarchyViewModel;
    using static FeatureGenerics.framework.ExtensionConfigParameter;
    using static FeatureGenerics.framework.ExtensionViewModel;
    using static Utility.ExtensionFunc;
    using static Utility.ExtensionFunc.FilterLinqs;

    [ImplementationVersion(2, 0, 4687, 4079)]
    public partial class FeatureActiLumeBasicImp : FeatureActiLumeImp
    {
    }
}
